/*
 * Keeps the layout settings of one printed report model: front and back cover, page header and
 * footer, logos, RTF texts and print flags. loadConfigurazione fills the public fields from one
 * row of reportmodel joined with its type, style, cover and page style rows. It can also take the
 * logos and company texts from DATA_EXCHANGE. saveConfigurazione writes the fields back, with an
 * UPDATE when IdReportModel is non-zero and otherwise an INSERT using the MAX+1 id from
 * getNewIdReportModel. Most database steps branch on ConnectDB.DBAttivo: Access goes through
 * ConnectDB_ACCESS with positional OleDb parameters, and MySQL and MSSQL share
 * ConnectionRepository.mySqlConnection with named ?markers. The other helpers rewrite fonts, copy
 * type 1 models to type 2, refresh texts and footer data, and log every error through FPDLogError
 * without rethrowing it.
 */
#region IMPORT

using System;
using System.Collections.Generic;
using System.Data;
using FPOffer.Utility;
using System.Security.Cryptography;
using System.Drawing;
using static FPOffer.Log;
using System.Data.OleDb;
using FPOffer.Connection_ACCESS;
using FPOffer.ConnectionUtility;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraRichEdit.Commands;
using MySql.Data.MySqlClient;
using DevExpress.XtraRichEdit;

#endregion

namespace FPOffer
{
    /// <summary>
    /// An instance is a set of public fields. loadConfigurazione, upDateTestiRTF and
    /// upDateFooterPageDatiDitta write into it, and saveConfigurazione reads it back into
    /// reportmodel. Nothing here resets the fields between calls, so a load keeps any value the row
    /// or the exchange object does not replace. The static members need no instance: they query or
    /// change rows directly, or hold the shared palette and offsets.
    /// </summary>
    public class TemplateReport
    {
        #region PRIVATE COLOR

        /// <summary>
        /// Palette colors built from red, green and blue components; the hex in each trailing
        /// comment is the same three components written as RRGGBB, e.g. 239, 107, 45 gives EF, 6B,
        /// 2D. The fields are public static and not readonly, so an assignment anywhere changes the
        /// color for every later reader in the process.
        /// </summary>
        public static System.Drawing.Color ARANCIO          = System.Drawing.Color.FromArgb(239, 107, 45);              /* EF6B2D */
        public static System.Drawing.Color AZZURRO          = System.Drawing.Color.FromArgb(101, 164, 195);             /* 65A4C3 */
        public static System.Drawing.Color GRIGIO_NERO      = System.Drawing.Color.FromArgb(61, 61, 59);                /* 3D3D3B */
        public static System.Drawing.Color VERDE            = System.Drawing.Color.FromArgb(147, 192, 69);              /* 93C045 */
        public static System.Drawing.Color VIOLA            = System.Drawing.Color.FromArgb(130, 42, 128);              /* 822A80 */
        public static System.Drawing.Color MIVEMEX           = System.Drawing.Color.FromArgb(233, 47, 146);              /* E92F92 */
        /// <summary>
        /// The four-argument FromArgb takes alpha first, so this is alpha 255 with red, green and
        /// blue 255: opaque white. The trailing comment lists only the RGB part.
        /// </summary>
        public static System.Drawing.Color PERSONAL         = System.Drawing.Color.FromArgb(255, 255, 255, 255);        /* FFFFFF */

        /// <summary>
        /// Public static and writable like the colors, so one assignment changes this offset, and
        /// the Y one below, for every reader in the process. Both start at 120.
        /// </summary>
        public static int OFFSET_MARGIN_X = 120;
        public static int OFFSET_MARGIN_Y = 120;

        #endregion

        #region MODEL
        /// <summary>
        /// Identificativo del modello report
        /// </summary>
        public int IdReportModel;

        /// <summary>
        /// Identificativo del software chiamante (FPOFFER, FPOFFER_VENDITA o MIVEMEX)
        /// </summary>
        public int IdSwCaller;

        /// <summary>
        /// Enum del software chiamante (FPOFFER, FPOFFER_VENDITA o MIVEMEX)
        /// </summary>
        public FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE SoftwareCaller = FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO;

        /// <summary>
        /// Identificativo della lingua modello
        /// </summary>
        public int IdLanguageModel;

        /// <summary>
        /// Valuta euro, chf
        /// </summary>
        public String Valuta = "euro";

        /// <summary>
        /// Lingua del report
        /// </summary>
        public FPOffer.Utility.Utility.LINGUA Lingua = FPOffer.Utility.Utility.LINGUA.ITA;

        /// <summary>
        /// Font modello
        /// </summary>
        public String FontModel;

        /// <summary>
        /// Identificativo del tipo del report
        /// </summary>
        public int FKIdReportTypeModel;

        /// <summary>
        /// Descrizione del tipo del report
        /// </summary>
        public String DescReportType;

        /// <summary>
        /// Prezzo lordo
        /// </summary>
        public bool PrezzoLordo;

        /// <summary>
        /// SW che genera il report
        /// </summary>
        public String SwCaller;

        /// <summary>
        /// Identificativo dello stile report
        /// </summary>
        public int FKIdReportStyleModel;

        /// <summary>
        /// Descrizione dello stile del report
        /// </summary>
        public String DescReportStyle;

		#region COPERTINA FRONTE E RETRO

		/// <summary>
        /// Identificativo dello stile della copertina fronte
        /// </summary>
        public int FKIdStyleCoverFront;

		/// <summary>
		/// Immagine di sfondo Cover Front
		/// </summary>
		public byte[] BackgroundImageSCF;

        /// <summary>
        /// Titolo Cover Front modello
        /// </summary>
        public String TitleSCF;

        /// <summary>
        /// Indica se stampare o meno il logo nella cover front
        /// </summary>
        public bool ShowLogoSCF = true;

        /// <summary>
        /// Font Titolo Cover Front
        /// </summary>
        public String TitleFontSCF;

        /// <summary>
        /// Size Font Titolo Cover Front
        /// </summary>
        public int TitleFontSizeSCF = 10;

        /// <summary>
        /// Color Font Titolo Cover Front
        /// </summary>
        public String TitleForeColorSCF = "0";

        /// <summary>
        /// Posizione Font Titolo Cover Front lungo X
        /// </summary>
        public double TitleLocationXSCF;

        /// <summary>
        /// Posizione Font Titolo Cover Front lungo Y
        /// </summary>
        public double TitleLocationYSCF;

        /// <summary>
        /// Logo in Cover Front
        /// </summary>
        public byte[] LogoSCF;

        /// <summary>
        /// Larghezza logo Cover Front
        /// </summary>
        public double LogoWidthSCF;

        /// <summary>
        /// Altezza logo Cover Front
        /// </summary>
        public double LogoHeightSCF;

        /// <summary>
        /// Posizione logo Cover Front lungo X
        /// </summary>
        public double LogoLocationXSCF;

        /// <summary>
        /// Posizione logo Cover Front lungo Y
        /// </summary>
        public double LogoLocationYSCF;

        /// <summary>
        /// Identificativo dello stile della copertina retro
        /// </summary>
        public int FKIdStyleCoverBack;

		/// <summary>
		/// Immagine di sfondo Cover Back
		/// </summary>
		public byte[] BackgroundImageSCB;

        /// <summary>
        /// Titolo Cover Back modello
        /// </summary>
        public String TitleSCB;

        /// <summary>
        /// Indica se stampare o meno il logo nella cover back
        /// </summary>
        public bool ShowLogoSCB = true;

        /// <summary>
        /// Font Titolo Cover Back
        /// </summary>
        public String TitleFontSCB;

        /// <summary>
        /// Size Font Titolo Cover Back
        /// </summary>
        public int TitleFontSizeSCB = 10;

        /// <summary>
        /// Color Font Titolo Cover Back
        /// </summary>
        public String TitleForeColorSCB = "0";

        /// <summary>
        /// Posizione Font Titolo Cover Back lungo X
        /// </summary>
        public double TitleLocationXSCB;

        /// <summary>
        /// Posizione Font Titolo Cover Back lungo Y
        /// </summary>
        public double TitleLocationYSCB;

        /// <summary>
        /// Logo in Cover Back
        /// </summary>
        public byte[] LogoSCB;

        /// <summary>
        /// Larghezza logo Cover Back
        /// </summary>
        public double LogoWidthSCB;

        /// <summary>
        /// Altezza logo Cover Back
        /// </summary>
        public double LogoHeightSCB;

        /// <summary>
        /// Posizione logo Cover Back lungo X
        /// </summary>
        public double LogoLocationXSCB;

        /// <summary>
        /// Posizione logo Cover Back lungo Y
        /// </summary>
        public double LogoLocationYSCB;

		#endregion

		#region PAGE

		/// <summary>
		/// Identificativo dello stile delle pagine
		/// </summary>
		public int FKIdStylePage;

		/// <summary>
		/// Immagine di sfondo SP
		/// </summary>
		public byte[] BackgroundImageSP;

		/// <summary>
		/// Font label Header SP
		/// </summary>
		public String HeaderPageLabelFontSP;

        /// <summary>
        /// Size label Header SP
        /// </summary>
        public int HeaderPageLabelFontSizeSP = 12;

        /// <summary>
        /// Color label Header SP
        /// </summary>
        public String HeaderPageLabelForeColorSP = "0";

        /// <summary>
        /// Posizione label Header SP lungo X
        /// </summary>
        public double HeaderPageLabelLocationXSP;

        /// <summary>
        /// Posizione label Header SP lungo Y
        /// </summary>
        public double HeaderPageLabelLocationYSP;

        /// <summary>
        /// Indica se stampare o meno il testo su più righe
        /// </summary>
        public bool HeaderPageLabelMultilineSP = false;

        /// <summary>
        /// Font number Footer SP
        /// </summary>
        public String FooterPageNumberFontSP;

        /// <summary>
        /// Size number Footer SP
        /// </summary>
        public int FooterPageNumberFontSizeSP = 10;

        /// <summary>
        /// Color number Footer SP
        /// </summary>
        public String FooterPageNumberForeColorSP = "0";

        /// <summary>
        /// Dati ditta Footer SP
        /// </summary>
        public String FooterPageDatiDitta = "Software House srl - Via Esempio, 1 - 00000 Città (XX) - ITALY\r\nTel. 000000000 - Fax. 000000000 - Website: www.softwarehouse.example - Email: info@softwarehouse.example";

        /// <summary>
        /// Font company Footer SP
        /// </summary>
        public String FooterPageCompanyFontSP;

        /// <summary>
        /// Size company Footer SP
        /// </summary>
        public int FooterPageCompanyFontSizeSP = 10;

        /// <summary>
        /// Color company Footer SP
        /// </summary>
        public String FooterPageCompanyForeColorSP = "0";

        /// <summary>
        /// Indica se stampare o meno il logo nella pagina
        /// </summary>
        public bool ShowLogoSP = true;

        /// <summary>
        /// Logo in pagina
        /// </summary>
        public byte[] LogoSP;

        /// <summary>
        /// Larghezza logo pagina
        /// </summary>
        public double LogoWidthSP;

        /// <summary>
        /// Altezza logo pagina
        /// </summary>
        public double LogoHeightSP;

        /// <summary>
        /// Posizione logo pagina lungo X
        /// </summary>
        public double LogoLocationXSP;

        /// <summary>
        /// Posizione logo pagina lungo Y
        /// </summary>
        public double LogoLocationYSP;

        /// <summary>
        /// Colore degli icone nel footer delle pagine
        /// </summary>
        public String ColorIconSP;

		#endregion

		#region TESTO
		/// <summary>
		/// Testo di apertura RTF
		/// </summary>
		public String TestoInRTF;

		/// <summary>
		/// Flag stampa TestoIn
		/// </summary>
		public bool StampaTestoIn = true;

		/// <summary>
		/// Company image
		/// </summary>
		public byte[] CompanyImage;

        /// <summary>
        /// Company RTF Text
        /// </summary>
        public String CompanyRTF = "";

        /// <summary>
        /// Stringa che indica la posizione del file rtf all'interno dela pagina
        /// </summary>
        public String CompanyLayoutPage = "RTF_IMG";

        /// <summary>
        /// Flag stampa Company
        /// </summary>
        public bool StampaCompany = false;

        /// <summary>
        /// Indica i dati della ditta in formato rtf
        /// </summary>
        public String DatiDittaRTF = "";

        /// <summary>
        /// Dictionary TemplateReportSerie
        /// </summary>
        public Dictionary<string, TemplateReportSerie> DictionaryTemplateReportSerie = new Dictionary<string, TemplateReportSerie>();

        /// <summary>
        /// Testo di chiusura RTF
        /// </summary>
        public String TestoFiRTF;

        /// <summary>
        /// Flag stampa TestoFi
        /// </summary>
        public bool StampaTestoFi = true;

        /// <summary>
        /// Testo condizioni generali in RTF
        /// </summary>
        public String CondzioniGeneraliDiVenditaRTF;

        /// <summary>
        /// Testo condizioni generali in RTF originale
        /// </summary>
        public String CondzioniGeneraliDiVenditaOrigineRTF;

        /// <summary>
        /// Flag stampa Condizioni generali di vendita
        /// </summary>
        public bool StampaCondizioniGeneraliDiVendita = false;

        #endregion

        #region OTTIMIZZAZIONE STAMPA 
        /// <summary>
        /// Se 1 il pdf dell'offerta verra' fascicolato, se 0 il pdf verra' ottimizzato
        /// </summary>
        public bool Fascicola = false;

        public bool nascondiCover = false;

        #endregion

        #endregion

        #region GENERAL

        /// <summary>
        /// Ricava l'id disponibile per la crezione di un nuovo record
        /// </summary>
        /// <returns></returns>
        public static int getNewIdReportModel()
        {
            // Starting at 1 means an empty table, an unreadable result or an exception before
            // parsing all still return 1.
            int idRep = 1;
            try
            {
                DataTable dt = new DataTable();
                String strSql = "";

                // The query text is the same for every engine; only the fill helper differs. An
                // engine outside these cases leaves dt as the empty table created above, so
                // Rows.Count is 0 and idRep stays 1.
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        strSql = "SELECT MAX(idreportModel) AS newId FROM reportmodel";
                        dt = ConnectDB_ACCESS.RiempiTabella_ACCESS(dt, strSql, true);
                        break;
                    case Connection.DBType.MySQL:
                    // The MSSQL setting falls through to the MySQL case and uses the same
                    // RiempiTabella_MSQL helper.
                    case Connection.DBType.MSSQL:
                        strSql = "SELECT MAX(idreportModel) AS newId FROM reportmodel";
                        dt = ConnectDB.RiempiTabella_MSQL(dt, strSql, true);
                        break;
                }
                if (dt != null)
                {
                    // An aggregate with no GROUP BY returns exactly one row, even on an empty
                    // table, where newId is NULL; a count other than 1 therefore only comes from
                    // an unusual helper result, and then idRep stays 1.
                    if (dt.Rows.Count == 1)
                    {
                        // TryParse writes 0 into idRep when the text does not parse. A NULL newId
                        // prints as "", so an empty table gives 0 + 1 = 1. With MAX = 41 the
                        // method returns 42.
                        int.TryParse(dt.Rows[0]["newId"].ToString(), out idRep);
                        idRep = idRep + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, and the caller receives whatever idRep held at that
                // moment, which is 1 when the failure happened before parsing.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
            return idRep;
        }
        /// <summary>
        /// Imposta e carica i singoli campi a seconda dell'id caller,  id lingua e id tipo di report
        /// </summary>
        public void loadConfigurazione(int idReportType, int idLanguageModel, int idSwCaller, string valuta, string descReportType)
        {
            // Runs the six-argument overload with read_ReportModel_DatiDitta_FromMivemex false, so
            // the logos, company image and every RTF text come from the database row. The overload
            // already catches and logs its own errors, so this outer catch rarely sees anything.
            try
            {
                loadConfigurazione(idReportType, idLanguageModel, idSwCaller, valuta, descReportType, false);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Fills the fields from the model row that matches idReportType and idLanguageModel,
        /// joined with its type, style, cover and page style rows. When
        /// read_ReportModel_DatiDitta_FromMivemex is true, the logos, company image and company,
        /// closing and terms texts come from DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex and
        /// not from the row. idSwCaller and descReportType are used only when no row is found.
        /// </summary>
        public void loadConfigurazione(int idReportType, int idLanguageModel, int idSwCaller, string valuta, string descReportType, bool read_ReportModel_DatiDitta_FromMivemex)
        {
            try
            {
                DataTable dt = new DataTable();
                String strSql = "";
                // Only the SQL dialect differs: Access needs each JOIN nested in parentheses.
                // reporttype is an INNER join, so a model whose FKIdReportTypeModel has no
                // reporttype row is not returned at all. Missing style, cover or page rows only
                // leave their columns NULL, which the DBNull tests below skip.
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        // All columns of the six tables come back in one flat row. The reads below
                        // therefore mix reportmodel columns such as TitleSizeSCF and TitleColorSCF
                        // with cover style columns such as TitleFontSizeSCF and TitleForeColorSCF.
                        // Both ids are ints concatenated into the WHERE text.
                        strSql = "SELECT reportmodel.*,reporttype.*,reportstyle.*,stylecoverfront.*,stylecoverback.*,stylepage.* " +
                                 "FROM (((((" +
                                 "reportmodel as reportmodel INNER JOIN reporttype as reporttype ON reportmodel.FKIdReportTypeModel = reporttype.IdReportType) " +
                                 "LEFT JOIN reportstyle as reportstyle ON reportmodel.FKIdReportStyleModel = reportstyle.IdReportStyle) " +
                                 "LEFT JOIN stylecoverfront as stylecoverfront ON reportmodel.FKIdStyleCoverFront = stylecoverfront.IdSCF) " +
                                 "LEFT JOIN stylecoverback as stylecoverback ON reportmodel.FKIdStyleCoverBack = stylecoverback.IdSCB) " +
                                 "LEFT JOIN stylepage as stylepage ON reportmodel.FKIdStylePage = stylepage.IdSP) " +
                                 "WHERE FKIdReportTypeModel = " + idReportType + " AND IdLanguageModel = " + idLanguageModel;
                        dt = ConnectDB_ACCESS.RiempiTabella_ACCESS(dt, strSql, true);
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        strSql = "SELECT rm.*,rt.*,rs.*,scf.*,scb.*,sp.* " +
                                 "FROM reportmodel rm " +
                                 "INNER JOIN reporttype rt " +
                                 "ON rm.FKIdReportTypeModel = rt.IdReportType " +
                                 "LEFT JOIN reportstyle rs " +
                                 "ON rm.FKIdReportStyleModel = rs.IdReportStyle " +
                                 "LEFT JOIN stylecoverfront scf " +
                                 "ON rm.FKIdStyleCoverFront = scf.IdSCF " +
                                 "LEFT JOIN stylecoverback scb " +
                                 "ON rm.FKIdStyleCoverBack = scb.IdSCB " +
                                 "LEFT JOIN stylepage sp " +
                                 "ON rm.FKIdStylePage = sp.IdSP " +
                                 " WHERE FKIdReportTypeModel = " + idReportType + " AND IdLanguageModel = " + idLanguageModel;
                        dt = ConnectDB.RiempiTabella_MSQL(dt, strSql, true);
                        break;
                }
                // A null table leaves every field untouched. An empty one, from no match or from
                // an engine outside the switch, goes to the else branch below, which builds a
                // default model from the arguments.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Every matching row is applied in turn, so when several rows share the
                        // same type and language, the last one read decides the final field
                        // values.
                        foreach (DataRow dr in dt.Rows)
                        {
                            // The try is per row. A conversion that throws stops the rest of that
                            // row: fields already assigned from it keep the new values, later
                            // fields keep their earlier values, and the loop moves on to the next
                            // row.
                            try
                            {
                                IdReportModel = Convert.ToInt32(dr["IdReportModel"].ToString());
                                FKIdReportTypeModel = Convert.ToInt32(dr["FKIdReportTypeModel"].ToString());
                                DescReportType = dr["DescReportType"].ToString();
                                // Ids are read through ToString and Convert.ToInt32. A NULL FK
                                // prints as "", which Convert.ToInt32 rejects with a
                                // FormatException, so that row is abandoned before any image or
                                // text is read.
                                FKIdReportStyleModel = Convert.ToInt32(dr["FKIdReportStyleModel"].ToString());
                                DescReportStyle = dr["DescReportStyle"].ToString();
                                FKIdStyleCoverFront = Convert.ToInt32(dr["FKIdStyleCoverFront"].ToString());
                                FKIdStyleCoverBack = Convert.ToInt32(dr["FKIdStyleCoverBack"].ToString());
                                FKIdStylePage = Convert.ToInt32(dr["FKIdStylePage"].ToString());
                                IdSwCaller = Convert.ToInt32(dr["IdSwCaller"].ToString());
                                // The enum is parsed from the numeric text of the id, e.g.
                                // IdSwCaller 2 gives "2" and then the member whose value is 2.
                                // Enum.Parse accepts any integer text this way, even one with no
                                // named member. Lingua below is parsed the same way from
                                // IdLanguageModel.
                                SoftwareCaller = (FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE), IdSwCaller.ToString());
                                IdLanguageModel = Convert.ToInt32(dr["IdLanguageModel"].ToString());
                                Lingua = (FPOffer.Utility.Utility.LINGUA)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA), IdLanguageModel.ToString());
                                // Valuta is not a column; it always comes from the argument, for a
                                // found row as well as for the default branch.
                                Valuta = valuta;
                                // A DataRow cell for a NULL holds DBNull.Value, so that test is
                                // the one that filters NULLs. Images are cast straight to byte[];
                                // a column holding any other type would throw and end this row.
                                if (!dr["BackgroundImageSCF"].Equals(DBNull.Value) && dr["BackgroundImageSCF"] != null) BackgroundImageSCF = ((byte[])dr["BackgroundImageSCF"]);
                                if (!dr["BackgroundImageSCB"].Equals(DBNull.Value) && dr["BackgroundImageSCB"] != null) BackgroundImageSCB = ((byte[])dr["BackgroundImageSCB"]);
                                if (!dr["BackgroundImageSP"].Equals(DBNull.Value) && dr["BackgroundImageSP"] != null) BackgroundImageSP = ((byte[])dr["BackgroundImageSP"]);
                                if (!dr["TitleSCF"].Equals(DBNull.Value) && dr["TitleSCF"] != null) TitleSCF = dr["TitleSCF"].ToString();
                                if (!dr["TitleFontSCF"].Equals(DBNull.Value) && dr["TitleFontSCF"] != null) TitleFontSCF = dr["TitleFontSCF"].ToString();
                                // The reportmodel column TitleSizeSCF wins, and the cover style's
                                // TitleFontSizeSCF is used only when it is NULL. Zero or negative
                                // sizes become 10. Examples: TitleSizeSCF 0 gives 10; TitleSizeSCF
                                // NULL and TitleFontSizeSCF 36 gives 36; both NULL keep the
                                // current field value, 10 on a new instance.
                                if (!dr["TitleSizeSCF"].Equals(DBNull.Value) && dr["TitleSizeSCF"] != null) TitleFontSizeSCF = Convert.ToInt32(dr["TitleSizeSCF"].ToString()) <= 0 ? 10 : Convert.ToInt32(dr["TitleSizeSCF"].ToString());
                                else if (!dr["TitleFontSizeSCF"].Equals(DBNull.Value) && dr["TitleFontSizeSCF"] != null) TitleFontSizeSCF = Convert.ToInt32(dr["TitleFontSizeSCF"].ToString()) <= 0 ? 10 : Convert.ToInt32(dr["TitleFontSizeSCF"].ToString());
                                // Same precedence for the color: reportmodel's TitleColorSCF
                                // first, then the style's TitleForeColorSCF. The value is kept as
                                // text and not parsed here.
                                if (!dr["TitleColorSCF"].Equals(DBNull.Value) && dr["TitleColorSCF"] != null) TitleForeColorSCF = dr["TitleColorSCF"].ToString();
                                else if (!dr["TitleForeColorSCF"].Equals(DBNull.Value) && dr["TitleForeColorSCF"] != null) TitleForeColorSCF = dr["TitleForeColorSCF"].ToString();
                                if (!dr["TitleLocationXSCF"].Equals(DBNull.Value) && dr["TitleLocationXSCF"] != null) TitleLocationXSCF = Convert.ToDouble(dr["TitleLocationXSCF"].ToString());
                                if (!dr["TitleLocationYSCF"].Equals(DBNull.Value) && dr["TitleLocationYSCF"] != null) TitleLocationYSCF = Convert.ToDouble(dr["TitleLocationYSCF"].ToString());
                                // With the flag set, the six cover-front logo fields are copied
                                // from DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex with no
                                // DBNull or null test, replacing whatever the field held. The
                                // row's logo columns are then not read at all.
                                if (!read_ReportModel_DatiDitta_FromMivemex)
                                {
                                    // Any text other than "0" counts as shown, so "1" and "-1"
                                    // both give true. ShowLogoSCB, ShowLogoSP and the print flags
                                    // below use the same test.
                                    if (!dr["ShowLogoSCF"].Equals(DBNull.Value) && dr["ShowLogoSCF"] != null) ShowLogoSCF = !dr["ShowLogoSCF"].ToString().Equals("0");
                                    if (!dr["LogoSCF"].Equals(DBNull.Value) && dr["LogoSCF"] != null) LogoSCF = ((byte[])dr["LogoSCF"]);
                                    if (!dr["LogoWidthSCF"].Equals(DBNull.Value) && dr["LogoWidthSCF"] != null) LogoWidthSCF = Convert.ToDouble(dr["LogoWidthSCF"].ToString());
                                    if (!dr["LogoHeightSCF"].Equals(DBNull.Value) && dr["LogoHeightSCF"] != null) LogoHeightSCF = Convert.ToDouble(dr["LogoHeightSCF"].ToString());
                                    if (!dr["LogoLocationXSCF"].Equals(DBNull.Value) && dr["LogoLocationXSCF"] != null) LogoLocationXSCF = Convert.ToDouble(dr["LogoLocationXSCF"].ToString());
                                    if (!dr["LogoLocationYSCF"].Equals(DBNull.Value) && dr["LogoLocationYSCF"] != null) LogoLocationYSCF = Convert.ToDouble(dr["LogoLocationYSCF"].ToString());
                                }
                                else
                                {
                                    ShowLogoSCF = Convert.ToBoolean(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.ShowLogoSCF);
                                    LogoSCF = DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex._LogoSCF;
                                    LogoWidthSCF = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoWidthSCF);
                                    LogoHeightSCF = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoHeightSCF);
                                    LogoLocationXSCF = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoLocationXSCF);
                                    LogoLocationYSCF = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoLocationYSCF);
                                }
                                // The cover-back block mirrors the cover-front one: the same title
                                // reads, the TitleSizeSCB-first size rule with values of 0 or less
                                // becoming 10, the TitleColorSCB-first color rule, and the same
                                // flag deciding where the logo fields come from.
                                if (!dr["TitleSCB"].Equals(DBNull.Value) && dr["TitleSCB"] != null) TitleSCB = dr["TitleSCB"].ToString();
                                if (!dr["TitleFontSCB"].Equals(DBNull.Value) && dr["TitleFontSCB"] != null) TitleFontSCB = dr["TitleFontSCB"].ToString();
                                if (!dr["TitleSizeSCB"].Equals(DBNull.Value) && dr["TitleSizeSCB"] != null) TitleFontSizeSCB = Convert.ToInt32(dr["TitleSizeSCB"].ToString()) <= 0 ? 10 : Convert.ToInt32(dr["TitleSizeSCB"].ToString());
                                else if (!dr["TitleFontSizeSCB"].Equals(DBNull.Value) && dr["TitleFontSizeSCB"] != null) TitleFontSizeSCB = Convert.ToInt32(dr["TitleFontSizeSCB"].ToString()) <= 0 ? 10 : Convert.ToInt32(dr["TitleFontSizeSCB"].ToString());
                                if (!dr["TitleColorSCB"].Equals(DBNull.Value) && dr["TitleColorSCB"] != null) TitleForeColorSCB = dr["TitleColorSCB"].ToString();
                                else if (!dr["TitleForeColorSCB"].Equals(DBNull.Value) && dr["TitleForeColorSCB"] != null) TitleForeColorSCB = dr["TitleForeColorSCB"].ToString();
                                if (!dr["TitleLocationXSCB"].Equals(DBNull.Value) && dr["TitleLocationXSCB"] != null) TitleLocationXSCB = Convert.ToDouble(dr["TitleLocationXSCB"].ToString());
                                if (!dr["TitleLocationYSCB"].Equals(DBNull.Value) && dr["TitleLocationYSCB"] != null) TitleLocationYSCB = Convert.ToDouble(dr["TitleLocationYSCB"].ToString());
                                if (!read_ReportModel_DatiDitta_FromMivemex)
                                {
                                    if (!dr["ShowLogoSCB"].Equals(DBNull.Value) && dr["ShowLogoSCB"] != null) ShowLogoSCB = !dr["ShowLogoSCB"].ToString().Equals("0");
                                    if (!dr["LogoSCB"].Equals(DBNull.Value) && dr["LogoSCB"] != null) LogoSCB = ((byte[])dr["LogoSCB"]);
                                    if (!dr["LogoWidthSCB"].Equals(DBNull.Value) && dr["LogoWidthSCB"] != null) LogoWidthSCB = Convert.ToDouble(dr["LogoWidthSCB"].ToString());
                                    if (!dr["LogoHeightSCB"].Equals(DBNull.Value) && dr["LogoHeightSCB"] != null) LogoHeightSCB = Convert.ToDouble(dr["LogoHeightSCB"].ToString());
                                    if (!dr["LogoLocationXSCB"].Equals(DBNull.Value) && dr["LogoLocationXSCB"] != null) LogoLocationXSCB = Convert.ToDouble(dr["LogoLocationXSCB"].ToString());
                                    if (!dr["LogoLocationYSCB"].Equals(DBNull.Value) && dr["LogoLocationYSCB"] != null) LogoLocationYSCB = Convert.ToDouble(dr["LogoLocationYSCB"].ToString());
                                }
                                else
                                {
                                    ShowLogoSCB = Convert.ToBoolean(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.ShowLogoSCB);
                                    LogoSCB = DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex._LogoSCB;
                                    LogoWidthSCB = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoWidthSCB);
                                    LogoHeightSCB = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoHeightSCB);
                                    LogoLocationXSCB = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoLocationXSCB);
                                    LogoLocationYSCB = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoLocationYSCB);
                                }
                                if (!dr["HeaderPageLabelFontSP"].Equals(DBNull.Value) && dr["HeaderPageLabelFontSP"] != null) HeaderPageLabelFontSP = dr["HeaderPageLabelFontSP"].ToString();
                                // The column only decides whether the size is set at all; its
                                // value is used only for report style 100. With any other style a
                                // non-NULL column sets 12: style 3 with column 20 gives 12, and
                                // style 100 with column 20 gives 20. A NULL column leaves the
                                // current value.
                                if (!dr["HeaderPageLabelFontSizeSP"].Equals(DBNull.Value) && dr["HeaderPageLabelFontSizeSP"] != null)
                                {
                                    if (FKIdReportStyleModel != 100)
                                    {
                                        HeaderPageLabelFontSizeSP = 12;
                                    }
                                    else
                                    {
                                        HeaderPageLabelFontSizeSP = Convert.ToInt32(dr["HeaderPageLabelFontSizeSP"].ToString());
                                    }
                                }
                                if (!dr["HeaderPageLabelForeColorSP"].Equals(DBNull.Value) && dr["HeaderPageLabelForeColorSP"] != null) HeaderPageLabelForeColorSP = dr["HeaderPageLabelForeColorSP"].ToString();
                                if (!dr["HeaderPageLabelLocationXSP"].Equals(DBNull.Value) && dr["HeaderPageLabelLocationXSP"] != null) HeaderPageLabelLocationXSP = Convert.ToDouble(dr["HeaderPageLabelLocationXSP"].ToString());
                                if (!dr["HeaderPageLabelLocationYSP"].Equals(DBNull.Value) && dr["HeaderPageLabelLocationYSP"] != null) HeaderPageLabelLocationYSP = Convert.ToDouble(dr["HeaderPageLabelLocationYSP"].ToString());
                                // Same style 100 rule. Other styles force multiline on whenever
                                // the column is non-NULL. Style 100 applies the "not 0" test, so
                                // "0" gives false and "1" gives true.
                                if (!dr["HeaderPageLabelMultilineSP"].Equals(DBNull.Value) && dr["HeaderPageLabelMultilineSP"] != null)
                                {
                                    if (FKIdReportStyleModel != 100)
                                    {
                                        HeaderPageLabelMultilineSP = true;
                                    }
                                    else
                                    {
                                        HeaderPageLabelMultilineSP = !dr["HeaderPageLabelMultilineSP"].ToString().Equals("0");
                                    }
                                }
                                if (!dr["FooterPageNumberFontSP"].Equals(DBNull.Value) && dr["FooterPageNumberFontSP"] != null) FooterPageNumberFontSP = dr["FooterPageNumberFontSP"].ToString();
                                // Size 10 is set first and is kept for every style except 100,
                                // which takes the column value: style 100 with 8 gives 8, and
                                // style 5 with 8 gives 10. Unlike the cover title sizes, no lower
                                // bound is applied here.
                                if (!dr["FooterPageNumberFontSizeSP"].Equals(DBNull.Value) && dr["FooterPageNumberFontSizeSP"] != null)
                                {
                                    FooterPageNumberFontSizeSP = 10;
                                    if (FKIdReportStyleModel != 100)
                                    {
                                        FooterPageNumberFontSizeSP = 10;
                                    }
                                    else
                                    {
                                        FooterPageNumberFontSizeSP = Convert.ToInt32(dr["FooterPageNumberFontSizeSP"].ToString());
                                    }
                                }
                                if (!dr["FooterPageNumberForeColorSP"].Equals(DBNull.Value) && dr["FooterPageNumberForeColorSP"] != null) FooterPageNumberForeColorSP = dr["FooterPageNumberForeColorSP"].ToString();
                                if (!dr["FooterPageCompanyFontSP"].Equals(DBNull.Value) && dr["FooterPageCompanyFontSP"] != null) FooterPageCompanyFontSP = dr["FooterPageCompanyFontSP"].ToString();
                                // The company footer size has no style rule and no lower bound:
                                // any non-NULL value is used as stored.
                                if (!dr["FooterPageCompanyFontSizeSP"].Equals(DBNull.Value) && dr["FooterPageCompanyFontSizeSP"] != null) FooterPageCompanyFontSizeSP = Convert.ToInt32(dr["FooterPageCompanyFontSizeSP"].ToString());
                                if (!dr["FooterPageCompanyForeColorSP"].Equals(DBNull.Value) && dr["FooterPageCompanyForeColorSP"] != null) FooterPageCompanyForeColorSP = dr["FooterPageCompanyForeColorSP"].ToString();
                                // The page logo fields switch source on the same flag as the two
                                // cover logos.
                                if (!read_ReportModel_DatiDitta_FromMivemex)
                                {
                                    if (!dr["ShowLogoSP"].Equals(DBNull.Value) && dr["ShowLogoSP"] != null) ShowLogoSP = !dr["ShowLogoSP"].ToString().Equals("0");
                                    if (!dr["LogoSP"].Equals(DBNull.Value) && dr["LogoSP"] != null) LogoSP = ((byte[])dr["LogoSP"]);
                                    if (!dr["LogoWidthSP"].Equals(DBNull.Value) && dr["LogoWidthSP"] != null) LogoWidthSP = Convert.ToDouble(dr["LogoWidthSP"].ToString());
                                    if (!dr["LogoHeightSP"].Equals(DBNull.Value) && dr["LogoHeightSP"] != null) LogoHeightSP = Convert.ToDouble(dr["LogoHeightSP"].ToString());
                                    if (!dr["LogoLocationXSP"].Equals(DBNull.Value) && dr["LogoLocationXSP"] != null) LogoLocationXSP = Convert.ToDouble(dr["LogoLocationXSP"].ToString());
                                    if (!dr["LogoLocationYSP"].Equals(DBNull.Value) && dr["LogoLocationYSP"] != null) LogoLocationYSP = Convert.ToDouble(dr["LogoLocationYSP"].ToString());
                                }
                                else
                                {
                                    ShowLogoSP = Convert.ToBoolean(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.ShowLogoSP);
                                    LogoSP = DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex._LogoSP;
                                    LogoWidthSP = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoWidthSP);
                                    LogoHeightSP = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoHeightSP);
                                    LogoLocationXSP = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoLocationXSP);
                                    LogoLocationYSP = Convert.ToDouble(DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex.LogoLocationYSP);
                                }
                                // Stored upper-cased, e.g. "verde" becomes "VERDE".
                                // saveConfigurazione does not write this column back, so it is
                                // only ever read from the page style.
                                if (!dr["ColorIconSP"].Equals(DBNull.Value) && dr["ColorIconSP"] != null) ColorIconSP = dr["ColorIconSP"].ToString().ToUpper();
                                // The company image, company RTF, DatiDittaRTF, opening and
                                // closing texts and the terms text each switch source on the same
                                // flag in their own if/else. With the flag set, each is taken from
                                // the exchange object even when the row holds a value.
                                if (!read_ReportModel_DatiDitta_FromMivemex)
                                {
                                    if (!dr["CompanyImage"].Equals(DBNull.Value) && dr["CompanyImage"] != null) CompanyImage = ((byte[])dr["CompanyImage"]);
                                }
                                else
                                {
                                    CompanyImage = DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex._CompanyImage;
                                }
                                if (!read_ReportModel_DatiDitta_FromMivemex)
                                {
                                    if (!dr["CompanyRTF"].Equals(DBNull.Value) && dr["CompanyRTF"] != null) CompanyRTF = dr["CompanyRTF"].ToString();
                                }
                                else
                                {
                                    CompanyRTF = DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex._CompanyRTF;
                                }
                                if (!read_ReportModel_DatiDitta_FromMivemex)
                                {
                                    if (!dr["DatiDittaRTF"].Equals(DBNull.Value) && dr["DatiDittaRTF"] != null) DatiDittaRTF = dr["DatiDittaRTF"].ToString();
                                }
                                else
                                {
                                    DatiDittaRTF = DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex._DatiDittaRTF;
                                }
                                if (!read_ReportModel_DatiDitta_FromMivemex)
                                {
                                    if (!dr["TestoInRTF"].Equals(DBNull.Value) && dr["TestoInRTF"] != null) TestoInRTF = dr["TestoInRTF"].ToString();
                                }
                                else
                                {
                                    TestoInRTF = DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex._TestoInRTF;
                                }
                                if (!read_ReportModel_DatiDitta_FromMivemex)
                                {
                                    if (!dr["TestoFiRTF"].Equals(DBNull.Value) && dr["TestoFiRTF"] != null) TestoFiRTF = dr["TestoFiRTF"].ToString();
                                }
                                else
                                {
                                    TestoFiRTF = DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex._TestoFiRTF;
                                }
                                if (!read_ReportModel_DatiDitta_FromMivemex)
                                {
                                    // After a load the working copy and the Origine copy hold the
                                    // same text. saveConfigurazione writes only
                                    // CondzioniGeneraliDiVenditaRTF back; the Origine field stays
                                    // in memory.
                                    if (!dr["CondzioniGeneraliDiVenditaRTF"].Equals(DBNull.Value) && dr["CondzioniGeneraliDiVenditaRTF"] != null)
                                    {
                                        CondzioniGeneraliDiVenditaRTF = dr["CondzioniGeneraliDiVenditaRTF"].ToString();
                                        CondzioniGeneraliDiVenditaOrigineRTF = CondzioniGeneraliDiVenditaRTF;
                                    }
                                }
                                else
                                {
                                    CondzioniGeneraliDiVenditaRTF = DATA_EXCHANGE.ReportModel_DatiDitta_FromMivemex._CondzioniGeneraliDiVenditaRTF;
                                    CondzioniGeneraliDiVenditaOrigineRTF = CondzioniGeneraliDiVenditaRTF;
                                }
                                // The print flags are always read from the row, even when the
                                // texts themselves came from the exchange object.
                                if (!dr["StampaTestoIn"].Equals(DBNull.Value) && dr["StampaTestoIn"] != null) StampaTestoIn = !dr["StampaTestoIn"].ToString().Equals("0");
                                if (!dr["StampaCompany"].Equals(DBNull.Value) && dr["StampaCompany"] != null) StampaCompany = !dr["StampaCompany"].ToString().Equals("0");
                                if (!dr["StampaTestoFi"].Equals(DBNull.Value) && dr["StampaTestoFi"] != null) StampaTestoFi = !dr["StampaTestoFi"].ToString().Equals("0");
                                if (!dr["StampaCondizioniGeneraliDiVendita"].Equals(DBNull.Value) && dr["StampaCondizioniGeneraliDiVendita"] != null) StampaCondizioniGeneraliDiVendita = !dr["StampaCondizioniGeneraliDiVendita"].ToString().Equals("0");
                                if (!dr["FontModel"].Equals(DBNull.Value) && dr["FontModel"] != null) FontModel = dr["FontModel"].ToString();
                                if (!dr["CompanyLayoutPage"].Equals(DBNull.Value) && dr["CompanyLayoutPage"] != null) CompanyLayoutPage = dr["CompanyLayoutPage"].ToString();
                                // Fascicola uses the same "not 0" test, and saveConfigurazione
                                // stores it back as 1 or 0.
                                if (!dr["Fascicola"].Equals(DBNull.Value) && dr["Fascicola"] != null) Fascicola = !dr["Fascicola"].ToString().Equals("0");
                            }
                            catch (Exception ex)
                            {
                                // Logged per row; the foreach then continues with the next row, if
                                // any.
                                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
                            }
                        }
                    }
                    else
                    {
                        // No model row. The default is built from the arguments, and IdReportModel
                        // is left untouched, so on an instance that never loaded a row it stays 0
                        // and saveConfigurazione will insert. The style, cover and page ids also
                        // keep their current values.
                        FKIdReportTypeModel = idReportType;
                        IdSwCaller = idSwCaller;
                        SoftwareCaller = (FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE), idSwCaller.ToString());
                        IdLanguageModel = idLanguageModel;
                        Lingua = (FPOffer.Utility.Utility.LINGUA)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA), idLanguageModel.ToString());
                        Valuta = valuta;
                        // Only this branch sets a font when nothing is stored. A found row whose
                        // FontModel is NULL keeps whatever the field held before.
                        FontModel = "Arial Narrow";
                        DescReportType = descReportType;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures of the query or of the default branch, such as an Enum.Parse on
                // invalid text. The fields set before the failure keep their values.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// SALVA CONFIGURAZIONE 
        /// </summary>
        public FPOffer.Utility.Utility.SAVE_TYPE_MODEL saveConfigurazione()
        {
            // The wait form is closed before any database work, so it is closed even when the save
            // then fails.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
            // ERROR is the starting result. It is replaced by UPDATE or INSERT_INTO before the
            // statement runs and set back to ERROR in the catch, so a thrown exception always
            // reports ERROR. The affected-row count is never read, so an UPDATE that matches no
            // row still reports UPDATE.
            FPOffer.Utility.Utility.SAVE_TYPE_MODEL res = FPOffer.Utility.Utility.SAVE_TYPE_MODEL.ERROR;
            try
            {
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        OleDbCommand command_Model_Access = new OleDbCommand();
                        command_Model_Access.Connection = ConnectDB_ACCESS._OleDbConnection_ACCESS;
                        command_Model_Access.CommandType = CommandType.Text;
                        // CommandTimeout is in seconds; 2147483 seconds is about 24.8 days. The
                        // other commands in this class use the same value.
                        command_Model_Access.CommandTimeout = 2147483;
                        // Zero means the model was never stored: a non-zero IdReportModel is
                        // updated in place, and zero gets a new row with a fresh id.
                        if (IdReportModel != 0)
                        {
                            res = FPOffer.Utility.Utility.SAVE_TYPE_MODEL.UPDATE;
                            // OleDb ignores parameter names and binds each ? by position. The Add
                            // calls below must therefore follow the SET list exactly, with
                            // IdReportModel last for the WHERE. Adding a column only to the SQL,
                            // or moving one Add line, shifts every later value into the wrong
                            // column.
                            command_Model_Access.CommandText = "UPDATE `reportmodel` SET `FKIdReportTypeModel` = ?, `FKIdReportStyleModel` = ?, `FKIdStyleCoverFront` = ?, `FKIdStyleCoverBack` = ?, " +
                                                              "`FKIdStylePage` = ?, `IdLanguageModel` = ?, `LogoSCF` = ?, `LogoWidthSCF` = ?, `LogoHeightSCF` = ?, " +
                                                              "`LogoLocationXSCF` = ?, `LogoLocationYSCF` = ?, `LogoSCB` = ?, `LogoWidthSCB` = ?, `LogoHeightSCB` = ?, " +
                                                              "`LogoLocationXSCB` = ?, `LogoLocationYSCB` = ?, `LogoSP` = ?, `LogoWidthSP` = ?, `LogoHeightSP` = ?, " +
                                                              "`LogoLocationXSP` = ?, `LogoLocationYSP` = ?, `TitleSCF` = ?, `TitleSCB` = ?, `CompanyImage` = ?, " +
                                                              "`CompanyRTF` = ?, `DatiDittaRTF` = ?, `TestoInRTF` = ?, `TestoFiRTF` = ?, `CondzioniGeneraliDiVenditaRTF` = ?, " +
                                                              "`StampaTestoIn` = ?, `StampaTestoFi` = ?, `StampaCompany` = ?, `StampaCondizioniGeneraliDiVendita` = ?, `FontModel` = ?, `CompanyLayoutPage` = ?, " +
                                                              "`Fascicola` = ?, `ShowLogoSCF` = ?, `ShowLogoSCB` = ?, `ShowLogoSP` = ?, `TitleSizeSCF` = ?, " +
                                                              "`TitleSizeSCB` = ?, `TitleColorSCF` = ?, `TitleColorSCB` = ? WHERE `IdReportModel` = ?";
                            command_Model_Access.Parameters.Clear();
                            command_Model_Access.Parameters.Add("@FKIdReportTypeModel", OleDbType.BigInt).Value = FKIdReportTypeModel;
                            command_Model_Access.Parameters.Add("@FKIdReportStyleModel", OleDbType.BigInt).Value = FKIdReportStyleModel;
                            command_Model_Access.Parameters.Add("@FKIdStyleCoverFront", OleDbType.BigInt).Value = FKIdStyleCoverFront;
                            command_Model_Access.Parameters.Add("@FKIdStyleCoverBack", OleDbType.BigInt).Value = FKIdStyleCoverBack;
                            command_Model_Access.Parameters.Add("@FKIdStylePage", OleDbType.BigInt).Value = FKIdStylePage;
                            command_Model_Access.Parameters.Add("@IdLanguageModel", OleDbType.BigInt).Value = IdLanguageModel;
                            // Blob and text values pass through ConnectDB.NZ with DBNull.Value as
                            // the second argument; doubles, ints and the flag values are added
                            // directly.
                            command_Model_Access.Parameters.Add("@LogoSCF", OleDbType.LongVarBinary).Value = ConnectDB.NZ(LogoSCF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@LogoWidthSCF", OleDbType.Double).Value = LogoWidthSCF; ;
                            command_Model_Access.Parameters.Add("@LogoHeightSCF", OleDbType.Double).Value = LogoHeightSCF;
                            command_Model_Access.Parameters.Add("@LogoLocationXSCF", OleDbType.Double).Value = LogoLocationXSCF;
                            command_Model_Access.Parameters.Add("@LogoLocationYSCF", OleDbType.Double).Value = LogoLocationYSCF;
                            command_Model_Access.Parameters.Add("@LogoSCB", OleDbType.LongVarBinary).Value = ConnectDB.NZ(LogoSCB, DBNull.Value);
                            command_Model_Access.Parameters.Add("@LogoWidthSCB", OleDbType.Double).Value = LogoWidthSCB;
                            command_Model_Access.Parameters.Add("@LogoHeightSCB", OleDbType.Double).Value = LogoHeightSCB;
                            command_Model_Access.Parameters.Add("@LogoLocationXSCB", OleDbType.Double).Value = LogoLocationXSCB;
                            command_Model_Access.Parameters.Add("@LogoLocationYSCB", OleDbType.Double).Value = LogoLocationYSCB;
                            command_Model_Access.Parameters.Add("@LogoSP", OleDbType.LongVarBinary).Value = ConnectDB.NZ(LogoSP, DBNull.Value);
                            command_Model_Access.Parameters.Add("@LogoWidthSP", OleDbType.Double).Value = LogoWidthSP;
                            command_Model_Access.Parameters.Add("@LogoHeightSP", OleDbType.Double).Value = LogoHeightSP;
                            command_Model_Access.Parameters.Add("@LogoLocationXSP", OleDbType.Double).Value = LogoLocationXSP;
                            command_Model_Access.Parameters.Add("@LogoLocationYSP", OleDbType.Double).Value = LogoLocationYSP;
                            command_Model_Access.Parameters.Add("@TitleSCF", OleDbType.VarChar).Value = ConnectDB.NZ(TitleSCF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@TitleSCB", OleDbType.VarChar).Value = ConnectDB.NZ(TitleSCB, DBNull.Value);
                            command_Model_Access.Parameters.Add("@CompanyImage", OleDbType.LongVarBinary).Value = ConnectDB.NZ(CompanyImage, DBNull.Value);
                            command_Model_Access.Parameters.Add("@CompanyRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(CompanyRTF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@DatiDittaRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(DatiDittaRTF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@TestoInRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(TestoInRTF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@TestoFiRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(TestoFiRTF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@CondzioniGeneraliDiVenditaRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(CondzioniGeneraliDiVenditaRTF, DBNull.Value);
                            // Each bool is stored as 1 or 0, which the "not 0" test in
                            // loadConfigurazione reads back as true or false.
                            command_Model_Access.Parameters.Add("@StampaTestoIn", OleDbType.Integer).Value = StampaTestoIn ? 1 : 0;
                            command_Model_Access.Parameters.Add("@StampaTestoFi", OleDbType.Integer).Value = StampaTestoFi ? 1 : 0;
                            command_Model_Access.Parameters.Add("@StampaCompany", OleDbType.Integer).Value = StampaCompany ? 1 : 0;
                            command_Model_Access.Parameters.Add("@StampaCondizioniGeneraliDiVendita", OleDbType.Integer).Value = StampaCondizioniGeneraliDiVendita ? 1 : 0;
                            // Only this Access update gives FontModel to NZ with "Arial" as the
                            // second argument. The Access insert below adds FontModel directly.
                            command_Model_Access.Parameters.Add("@FontModel", OleDbType.VarChar).Value = ConnectDB.NZ(FontModel, "Arial");
                            command_Model_Access.Parameters.Add("@CompanyLayoutPage", OleDbType.VarChar).Value = CompanyLayoutPage;
                            command_Model_Access.Parameters.Add("@Fascicola", OleDbType.Integer).Value = Fascicola ? 1 : 0;
                            command_Model_Access.Parameters.Add("@ShowLogoSCF", OleDbType.Integer).Value = ShowLogoSCF ? 1 : 0;
                            command_Model_Access.Parameters.Add("@ShowLogoSCB", OleDbType.Integer).Value = ShowLogoSCB ? 1 : 0;
                            command_Model_Access.Parameters.Add("@ShowLogoSP", OleDbType.Integer).Value = ShowLogoSP ? 1 : 0;
                            // The field TitleFontSizeSCF is stored in reportmodel's TitleSizeSCF
                            // column, which is the column loadConfigurazione reads first. A saved
                            // size therefore overrides the cover style's size on the next load,
                            // unless it is 0 or less.
                            command_Model_Access.Parameters.Add("@TitleSizeSCF", OleDbType.Integer).Value = TitleFontSizeSCF;
                            command_Model_Access.Parameters.Add("@TitleSizeSCB", OleDbType.Integer).Value = TitleFontSizeSCB;
                            // Likewise, TitleForeColorSCF is stored in TitleColorSCF, which
                            // loadConfigurazione prefers over the style's own TitleForeColorSCF.
                            command_Model_Access.Parameters.Add("@TitleColorSCF", OleDbType.VarChar).Value = ConnectDB.NZ(TitleForeColorSCF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@TitleColorSCB", OleDbType.VarChar).Value = ConnectDB.NZ(TitleForeColorSCB, DBNull.Value);
                            command_Model_Access.Parameters.Add("@IdReportModel", OleDbType.BigInt).Value = IdReportModel;
                            command_Model_Access.ExecuteNonQuery();
                        }
                        else
                        {
                            res = FPOffer.Utility.Utility.SAVE_TYPE_MODEL.INSERT_INTO;
                            // The 44 listed columns match the 44 Add calls below one to one,
                            // IdReportModel first. Since OleDb binds by position, the two lists
                            // must keep the same order.
                            command_Model_Access.CommandText = "INSERT INTO `reportmodel` (`IdReportModel`,`FKIdReportTypeModel`, `FKIdReportStyleModel`, `FKIdStyleCoverFront`, `FKIdStyleCoverBack`, `FKIdStylePage`, `IdLanguageModel`, `LogoSCF`, `LogoWidthSCF`, `LogoHeightSCF`, `LogoLocationXSCF`, `LogoLocationYSCF`, `LogoSCB`, `LogoWidthSCB`, `LogoHeightSCB`, `LogoLocationXSCB`, `LogoLocationYSCB`, `LogoSP`, `LogoWidthSP`, `LogoHeightSP`, `LogoLocationXSP`, `LogoLocationYSP`, `TitleSCF`, `TitleSCB`, `CompanyImage`, `CompanyRTF`, `DatiDittaRTF`, `TestoInRTF`, `TestoFiRTF`, `CondzioniGeneraliDiVenditaRTF`, `StampaTestoIn`, `StampaTestoFi`, `StampaCompany`, `StampaCondizioniGeneraliDiVendita`, `FontModel`, `CompanyLayoutPage`, `Fascicola`, `ShowLogoSCF`, `ShowLogoSCB`, `ShowLogoSP`, `TitleSizeSCF`, `TitleSizeSCB`, `TitleColorSCF`, `TitleColorSCB`) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                            command_Model_Access.Parameters.Clear();
                            // The id is computed from MAX+1 just before the insert and is
                            // written back to IdReportModel once the row is stored.
                            command_Model_Access.Parameters.Add("@IdReportModel", OleDbType.BigInt).Value = getNewIdReportModel();
                            command_Model_Access.Parameters.Add("@FKIdReportTypeModel", OleDbType.BigInt).Value = FKIdReportTypeModel;
                            command_Model_Access.Parameters.Add("@FKIdReportStyleModel", OleDbType.BigInt).Value = FKIdReportStyleModel;
                            command_Model_Access.Parameters.Add("@FKIdStyleCoverFront", OleDbType.BigInt).Value = FKIdStyleCoverFront;
                            command_Model_Access.Parameters.Add("@FKIdStyleCoverBack", OleDbType.BigInt).Value = FKIdStyleCoverBack;
                            command_Model_Access.Parameters.Add("@FKIdStylePage", OleDbType.BigInt).Value = FKIdStylePage;
                            command_Model_Access.Parameters.Add("@IdLanguageModel", OleDbType.BigInt).Value = IdLanguageModel;
                            command_Model_Access.Parameters.Add("@LogoSCF", OleDbType.LongVarBinary).Value = ConnectDB.NZ(LogoSCF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@LogoWidthSCF", OleDbType.Double).Value = LogoWidthSCF; ;
                            command_Model_Access.Parameters.Add("@LogoHeightSCF", OleDbType.Double).Value = LogoHeightSCF;
                            command_Model_Access.Parameters.Add("@LogoLocationXSCF", OleDbType.Double).Value = LogoLocationXSCF;
                            command_Model_Access.Parameters.Add("@LogoLocationYSCF", OleDbType.Double).Value = LogoLocationYSCF;
                            command_Model_Access.Parameters.Add("@LogoSCB", OleDbType.LongVarBinary).Value = ConnectDB.NZ(LogoSCB, DBNull.Value);
                            command_Model_Access.Parameters.Add("@LogoWidthSCB", OleDbType.Double).Value = LogoWidthSCB;
                            command_Model_Access.Parameters.Add("@LogoHeightSCB", OleDbType.Double).Value = LogoHeightSCB;
                            command_Model_Access.Parameters.Add("@LogoLocationXSCB", OleDbType.Double).Value = LogoLocationXSCB;
                            command_Model_Access.Parameters.Add("@LogoLocationYSCB", OleDbType.Double).Value = LogoLocationYSCB;
                            command_Model_Access.Parameters.Add("@LogoSP", OleDbType.LongVarBinary).Value = ConnectDB.NZ(LogoSP, DBNull.Value);
                            command_Model_Access.Parameters.Add("@LogoWidthSP", OleDbType.Double).Value = LogoWidthSP;
                            command_Model_Access.Parameters.Add("@LogoHeightSP", OleDbType.Double).Value = LogoHeightSP;
                            command_Model_Access.Parameters.Add("@LogoLocationXSP", OleDbType.Double).Value = LogoLocationXSP;
                            command_Model_Access.Parameters.Add("@LogoLocationYSP", OleDbType.Double).Value = LogoLocationYSP;
                            command_Model_Access.Parameters.Add("@TitleSCF", OleDbType.VarChar).Value = ConnectDB.NZ(TitleSCF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@TitleSCB", OleDbType.VarChar).Value = ConnectDB.NZ(TitleSCB, DBNull.Value);
                            command_Model_Access.Parameters.Add("@CompanyImage", OleDbType.LongVarBinary).Value = ConnectDB.NZ(CompanyImage, DBNull.Value);
                            command_Model_Access.Parameters.Add("@CompanyRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(CompanyRTF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@DatiDittaRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(DatiDittaRTF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@TestoInRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(TestoInRTF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@TestoFiRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(TestoFiRTF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@CondzioniGeneraliDiVenditaRTF", OleDbType.LongVarChar).Value = ConnectDB.NZ(CondzioniGeneraliDiVenditaRTF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@StampaTestoIn", OleDbType.Integer).Value = StampaTestoIn ? 1 : 0;
                            command_Model_Access.Parameters.Add("@StampaTestoFi", OleDbType.Integer).Value = StampaTestoFi ? 1 : 0;
                            command_Model_Access.Parameters.Add("@StampaCompany", OleDbType.Integer).Value = StampaCompany ? 1 : 0;
                            command_Model_Access.Parameters.Add("@StampaCondizioniGeneraliDiVendita", OleDbType.Integer).Value = StampaCondizioniGeneraliDiVendita ? 1 : 0;
                            command_Model_Access.Parameters.Add("@FontModel", OleDbType.VarChar).Value = FontModel;
                            command_Model_Access.Parameters.Add("@CompanyLayoutPage", OleDbType.VarChar).Value = CompanyLayoutPage;
                            command_Model_Access.Parameters.Add("@Fascicola", OleDbType.Integer).Value = Fascicola ? 1 : 0;
                            command_Model_Access.Parameters.Add("@ShowLogoSCF", OleDbType.Integer).Value = ShowLogoSCF ? 1 : 0;
                            command_Model_Access.Parameters.Add("@ShowLogoSCB", OleDbType.Integer).Value = ShowLogoSCB ? 1 : 0;
                            command_Model_Access.Parameters.Add("@ShowLogoSP", OleDbType.Integer).Value = ShowLogoSP ? 1 : 0;
                            command_Model_Access.Parameters.Add("@TitleSizeSCF", OleDbType.Integer).Value = TitleFontSizeSCF;
                            command_Model_Access.Parameters.Add("@TitleSizeSCB", OleDbType.Integer).Value = TitleFontSizeSCB;
                            command_Model_Access.Parameters.Add("@TitleColorSCF", OleDbType.VarChar).Value = ConnectDB.NZ(TitleForeColorSCF, DBNull.Value);
                            command_Model_Access.Parameters.Add("@TitleColorSCB", OleDbType.VarChar).Value = ConnectDB.NZ(TitleForeColorSCB, DBNull.Value);
                            command_Model_Access.ExecuteNonQuery();
                            IdReportModel = Convert.ToInt32(command_Model_Access.Parameters["@IdReportModel"].Value);
                        }
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        // The MySQL and MSSQL settings both run this branch on
                        // ConnectionRepository.mySqlConnection. It is opened only when its state
                        // is Closed; any other state is used as it is.
                        MySqlConnection MySql_Connection = ConnectionRepository.mySqlConnection;
                        if (MySql_Connection != null && MySql_Connection.State == ConnectionState.Closed) MySql_Connection.Open();

                        MySqlCommand command_Model = new MySqlCommand();
                        command_Model.Connection = MySql_Connection;
                        command_Model.CommandType = CommandType.Text;
                        command_Model.CommandTimeout = 2147483;
                        if (IdReportModel != 0)
                        {
                            res = FPOffer.Utility.Utility.SAVE_TYPE_MODEL.UPDATE;
                            // MySqlCommand binds by the ?name markers, so unlike the OleDb branch
                            // the order of the Add calls does not matter. Here IdReportModel is
                            // added first although the SQL uses it last.
                            command_Model.CommandText = "UPDATE `reportmodel` SET `FKIdReportTypeModel` = ?FKIdReportTypeModel, `FKIdReportStyleModel` = ?FKIdReportStyleModel, `FKIdStyleCoverFront` = ?FKIdStyleCoverFront, `FKIdStyleCoverBack` = ?FKIdStyleCoverBack, " +
                                                            "`FKIdStylePage` = ?FKIdStylePage, `IdLanguageModel` = ?IdLanguageModel, `LogoSCF` = ?LogoSCF, `LogoWidthSCF` = ?LogoWidthSCF, `LogoHeightSCF` = ?LogoHeightSCF, " +
                                                            "`LogoLocationXSCF` = ?LogoLocationXSCF, `LogoLocationYSCF` = ?LogoLocationYSCF, `LogoSCB` = ?LogoSCB, `LogoWidthSCB` = ?LogoWidthSCB, `LogoHeightSCB` = ?LogoHeightSCB, " +
                                                            "`LogoLocationXSCB` = ?LogoLocationXSCB, `LogoLocationYSCB` = ?LogoLocationYSCB, `LogoSP` = ?LogoSP, `LogoWidthSP` = ?LogoWidthSP, `LogoHeightSP` = ?LogoHeightSP, " +
                                                            "`LogoLocationXSP` = ?LogoLocationXSP, `LogoLocationYSP` = ?LogoLocationYSP, `TitleSCF` = ?TitleSCF, `TitleSCB` = ?TitleSCB, `CompanyImage` = ?CompanyImage, " +
                                                            "`CompanyRTF` = ?CompanyRTF, `DatiDittaRTF` = ?DatiDittaRTF, `TestoInRTF` = ?TestoInRTF, `TestoFiRTF` = ?TestoFiRTF, `CondzioniGeneraliDiVenditaRTF` = ?CondzioniGeneraliDiVenditaRTF, " +
                                                            "`StampaTestoIn` = ?StampaTestoIn, `StampaTestoFi` = ?StampaTestoFi, `StampaCompany` = ?StampaCompany, `StampaCondizioniGeneraliDiVendita` = ?StampaCondizioniGeneraliDiVendita, `FontModel` = ?FontModel, `CompanyLayoutPage` = ?CompanyLayoutPage, " +
                                                            "`Fascicola` = ?Fascicola, `ShowLogoSCF` = ?ShowLogoSCF, `ShowLogoSCB` = ?ShowLogoSCB, `ShowLogoSP` = ?ShowLogoSP, `TitleSizeSCF` = ?TitleSizeSCF, " +
                                                            "`TitleSizeSCB` = ?TitleSizeSCB, `TitleColorSCF` = ?TitleColorSCF, `TitleColorSCB` = ?TitleColorSCB WHERE `IdReportModel` = ?IdReportModel;";
                            command_Model.Parameters.Clear();
                            command_Model.Parameters.Add("?IdReportModel", MySqlDbType.Int32).Value = IdReportModel;
                            command_Model.Parameters.Add("?FKIdReportTypeModel", MySqlDbType.Int32).Value = FKIdReportTypeModel;
                            command_Model.Parameters.Add("?FKIdReportStyleModel", MySqlDbType.Int32).Value = FKIdReportStyleModel;
                            command_Model.Parameters.Add("?FKIdStyleCoverFront", MySqlDbType.Int32).Value = FKIdStyleCoverFront;
                            command_Model.Parameters.Add("?FKIdStyleCoverBack", MySqlDbType.Int32).Value = FKIdStyleCoverBack;
                            command_Model.Parameters.Add("?FKIdStylePage", MySqlDbType.Int32).Value = FKIdStylePage;
                            command_Model.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = IdLanguageModel;
                            // Blobs, texts and strings are assigned directly here, without the
                            // ConnectDB.NZ call used in the Access branch.
                            command_Model.Parameters.Add("?LogoSCF", MySqlDbType.LongBlob).Value = LogoSCF;
                            command_Model.Parameters.Add("?LogoWidthSCF", MySqlDbType.Double).Value = LogoWidthSCF;
                            command_Model.Parameters.Add("?LogoHeightSCF", MySqlDbType.Double).Value = LogoHeightSCF;
                            command_Model.Parameters.Add("?LogoLocationXSCF", MySqlDbType.Double).Value = LogoLocationXSCF;
                            command_Model.Parameters.Add("?LogoLocationYSCF", MySqlDbType.Double).Value = LogoLocationYSCF;
                            command_Model.Parameters.Add("?LogoSCB", MySqlDbType.LongBlob).Value = LogoSCB;
                            command_Model.Parameters.Add("?LogoWidthSCB", MySqlDbType.Double).Value = LogoWidthSCB;
                            command_Model.Parameters.Add("?LogoHeightSCB", MySqlDbType.Double).Value = LogoHeightSCB;
                            command_Model.Parameters.Add("?LogoLocationXSCB", MySqlDbType.Double).Value = LogoLocationXSCB;
                            command_Model.Parameters.Add("?LogoLocationYSCB", MySqlDbType.Double).Value = LogoLocationYSCB;
                            command_Model.Parameters.Add("?LogoSP", MySqlDbType.LongBlob).Value = LogoSP;
                            command_Model.Parameters.Add("?LogoWidthSP", MySqlDbType.Double).Value = LogoWidthSP;
                            command_Model.Parameters.Add("?LogoHeightSP", MySqlDbType.Double).Value = LogoHeightSP;
                            command_Model.Parameters.Add("?LogoLocationXSP", MySqlDbType.Double).Value = LogoLocationXSP;
                            command_Model.Parameters.Add("?LogoLocationYSP", MySqlDbType.Double).Value = LogoLocationYSP;
                            command_Model.Parameters.Add("?TitleSCF", MySqlDbType.VarChar).Value = TitleSCF;
                            command_Model.Parameters.Add("?TitleSCB", MySqlDbType.VarChar).Value = TitleSCB;
                            command_Model.Parameters.Add("?CompanyImage", MySqlDbType.LongBlob).Value = CompanyImage;
                            command_Model.Parameters.Add("?CompanyRTF", MySqlDbType.LongText).Value = CompanyRTF;
                            command_Model.Parameters.Add("?DatiDittaRTF", MySqlDbType.LongText).Value = DatiDittaRTF;
                            command_Model.Parameters.Add("?TestoInRTF", MySqlDbType.LongText).Value = TestoInRTF;
                            command_Model.Parameters.Add("?TestoFiRTF", MySqlDbType.LongText).Value = TestoFiRTF;
                            command_Model.Parameters.Add("?CondzioniGeneraliDiVenditaRTF", MySqlDbType.LongText).Value = CondzioniGeneraliDiVenditaRTF;
                            command_Model.Parameters.Add("?StampaTestoIn", MySqlDbType.Int32).Value = StampaTestoIn ? 1 : 0;
                            command_Model.Parameters.Add("?StampaTestoFi", MySqlDbType.Int32).Value = StampaTestoFi ? 1 : 0;
                            command_Model.Parameters.Add("?StampaCompany", MySqlDbType.Int32).Value = StampaCompany ? 1 : 0;
                            command_Model.Parameters.Add("?StampaCondizioniGeneraliDiVendita", MySqlDbType.Int32).Value = StampaCondizioniGeneraliDiVendita ? 1 : 0;
                            // FontModel is added as it is in both MySQL statements, without the
                            // "Arial" argument the Access update passes to NZ.
                            command_Model.Parameters.Add("?FontModel", MySqlDbType.Text).Value = FontModel;
                            command_Model.Parameters.Add("?CompanyLayoutPage", MySqlDbType.Text).Value = CompanyLayoutPage;
                            command_Model.Parameters.Add("?Fascicola", MySqlDbType.Int32).Value = Fascicola ? 1 : 0;
                            command_Model.Parameters.Add("?ShowLogoSCF", MySqlDbType.Int32).Value = ShowLogoSCF ? 1 : 0;
                            command_Model.Parameters.Add("?ShowLogoSCB", MySqlDbType.Int32).Value = ShowLogoSCB ? 1 : 0;
                            command_Model.Parameters.Add("?ShowLogoSP", MySqlDbType.Int32).Value = ShowLogoSP ? 1 : 0;
                            command_Model.Parameters.Add("?TitleSizeSCF", MySqlDbType.Int32).Value = TitleFontSizeSCF;
                            command_Model.Parameters.Add("?TitleSizeSCB", MySqlDbType.Int32).Value = TitleFontSizeSCB;
                            command_Model.Parameters.Add("?TitleColorSCF", MySqlDbType.Text).Value = TitleForeColorSCF;
                            command_Model.Parameters.Add("?TitleColorSCB", MySqlDbType.Text).Value = TitleForeColorSCB;
                            command_Model.ExecuteNonQuery();
                        }
                        else
                        {
                            res = FPOffer.Utility.Utility.SAVE_TYPE_MODEL.INSERT_INTO;
                            // Same columns in the same order as the Access insert, but with named
                            // markers. The id comes from getNewIdReportModel here as well and is
                            // copied back into IdReportModel after ExecuteNonQuery.
                            command_Model.CommandText = "INSERT INTO `reportmodel` (`IdReportModel`, `FKIdReportTypeModel`, `FKIdReportStyleModel`, `FKIdStyleCoverFront`, `FKIdStyleCoverBack`, `FKIdStylePage`, `IdLanguageModel`, `LogoSCF`, `LogoWidthSCF`, `LogoHeightSCF`, `LogoLocationXSCF`, `LogoLocationYSCF`, `LogoSCB`, `LogoWidthSCB`, `LogoHeightSCB`, `LogoLocationXSCB`, `LogoLocationYSCB`, `LogoSP`, `LogoWidthSP`, `LogoHeightSP`, `LogoLocationXSP`, `LogoLocationYSP`, `TitleSCF`, `TitleSCB`, `CompanyImage`, `CompanyRTF`, `DatiDittaRTF`, `TestoInRTF`, `TestoFiRTF`, `CondzioniGeneraliDiVenditaRTF`, `StampaTestoIn`, `StampaTestoFi`, `StampaCompany`, `StampaCondizioniGeneraliDiVendita`, FontModel, CompanyLayoutPage, Fascicola,`ShowLogoSCF`, `ShowLogoSCB`, `ShowLogoSP`, `TitleSizeSCF`, `TitleSizeSCB`, `TitleColorSCF`, `TitleColorSCB`) VALUES (?IdReportModel,?FKIdReportTypeModel,?FKIdReportStyleModel,?FKIdStyleCoverFront,?FKIdStyleCoverBack,?FKIdStylePage,?IdLanguageModel,?LogoSCF,?LogoWidthSCF,?LogoHeightSCF,?LogoLocationXSCF,?LogoLocationYSCF,?LogoSCB,?LogoWidthSCB,?LogoHeightSCB,?LogoLocationXSCB,?LogoLocationYSCB,?LogoSP,?LogoWidthSP,?LogoHeightSP,?LogoLocationXSP,?LogoLocationYSP,?TitleSCF,?TitleSCB,?CompanyImage,?CompanyRTF,?DatiDittaRTF,?TestoInRTF,?TestoFiRTF,?CondzioniGeneraliDiVenditaRTF,?StampaTestoIn,?StampaTestoFi,?StampaCompany,?StampaCondizioniGeneraliDiVendita,?FontModel,?CompanyLayoutPage,?Fascicola,?ShowLogoSCF,?ShowLogoSCB,?ShowLogoSP,?TitleSizeSCF,?TitleSizeSCB,?TitleColorSCF,?TitleColorSCB);";
                            command_Model.Parameters.Clear();
                            command_Model.Parameters.Add("?IdReportModel", MySqlDbType.Int32).Value = getNewIdReportModel();
                            command_Model.Parameters.Add("?FKIdReportTypeModel", MySqlDbType.Int32).Value = FKIdReportTypeModel;
                            command_Model.Parameters.Add("?FKIdReportStyleModel", MySqlDbType.Int32).Value = FKIdReportStyleModel;
                            command_Model.Parameters.Add("?FKIdStyleCoverFront", MySqlDbType.Int32).Value = FKIdStyleCoverFront;
                            command_Model.Parameters.Add("?FKIdStyleCoverBack", MySqlDbType.Int32).Value = FKIdStyleCoverBack;
                            command_Model.Parameters.Add("?FKIdStylePage", MySqlDbType.Int32).Value = FKIdStylePage;
                            command_Model.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = IdLanguageModel;
                            command_Model.Parameters.Add("?LogoSCF", MySqlDbType.LongBlob).Value = LogoSCF;
                            command_Model.Parameters.Add("?LogoWidthSCF", MySqlDbType.Double).Value = LogoWidthSCF;
                            command_Model.Parameters.Add("?LogoHeightSCF", MySqlDbType.Double).Value = LogoHeightSCF;
                            command_Model.Parameters.Add("?LogoLocationXSCF", MySqlDbType.Double).Value = LogoLocationXSCF;
                            command_Model.Parameters.Add("?LogoLocationYSCF", MySqlDbType.Double).Value = LogoLocationYSCF;
                            command_Model.Parameters.Add("?LogoSCB", MySqlDbType.LongBlob).Value = LogoSCB;
                            command_Model.Parameters.Add("?LogoWidthSCB", MySqlDbType.Double).Value = LogoWidthSCB;
                            command_Model.Parameters.Add("?LogoHeightSCB", MySqlDbType.Double).Value = LogoHeightSCB;
                            command_Model.Parameters.Add("?LogoLocationXSCB", MySqlDbType.Double).Value = LogoLocationXSCB;
                            command_Model.Parameters.Add("?LogoLocationYSCB", MySqlDbType.Double).Value = LogoLocationYSCB;
                            command_Model.Parameters.Add("?LogoSP", MySqlDbType.LongBlob).Value = LogoSP;
                            command_Model.Parameters.Add("?LogoWidthSP", MySqlDbType.Double).Value = LogoWidthSP;
                            command_Model.Parameters.Add("?LogoHeightSP", MySqlDbType.Double).Value = LogoHeightSP;
                            command_Model.Parameters.Add("?LogoLocationXSP", MySqlDbType.Double).Value = LogoLocationXSP;
                            command_Model.Parameters.Add("?LogoLocationYSP", MySqlDbType.Double).Value = LogoLocationYSP;
                            command_Model.Parameters.Add("?TitleSCF", MySqlDbType.VarChar).Value = TitleSCF;
                            command_Model.Parameters.Add("?TitleSCB", MySqlDbType.VarChar).Value = TitleSCB;
                            command_Model.Parameters.Add("?CompanyImage", MySqlDbType.LongBlob).Value = CompanyImage;
                            command_Model.Parameters.Add("?CompanyRTF", MySqlDbType.LongText).Value = CompanyRTF;
                            command_Model.Parameters.Add("?DatiDittaRTF", MySqlDbType.LongText).Value = DatiDittaRTF;
                            command_Model.Parameters.Add("?TestoInRTF", MySqlDbType.LongText).Value = TestoInRTF;
                            command_Model.Parameters.Add("?TestoFiRTF", MySqlDbType.LongText).Value = TestoFiRTF;
                            command_Model.Parameters.Add("?CondzioniGeneraliDiVenditaRTF", MySqlDbType.LongText).Value = CondzioniGeneraliDiVenditaRTF;
                            command_Model.Parameters.Add("?StampaTestoIn", MySqlDbType.Int32).Value = StampaTestoIn ? 1 : 0;
                            command_Model.Parameters.Add("?StampaTestoFi", MySqlDbType.Int32).Value = StampaTestoFi ? 1 : 0;
                            command_Model.Parameters.Add("?StampaCompany", MySqlDbType.Int32).Value = StampaCompany ? 1 : 0;
                            command_Model.Parameters.Add("?StampaCondizioniGeneraliDiVendita", MySqlDbType.Int32).Value = StampaCondizioniGeneraliDiVendita ? 1 : 0;
                            command_Model.Parameters.Add("?FontModel", MySqlDbType.Text).Value = FontModel;
                            command_Model.Parameters.Add("?CompanyLayoutPage", MySqlDbType.Text).Value = CompanyLayoutPage;
                            command_Model.Parameters.Add("?Fascicola", MySqlDbType.Int32).Value = Fascicola ? 1 : 0;
                            command_Model.Parameters.Add("?ShowLogoSCF", MySqlDbType.Int32).Value = ShowLogoSCF ? 1 : 0;
                            command_Model.Parameters.Add("?ShowLogoSCB", MySqlDbType.Int32).Value = ShowLogoSCB ? 1 : 0;
                            command_Model.Parameters.Add("?ShowLogoSP", MySqlDbType.Int32).Value = ShowLogoSP ? 1 : 0;
                            command_Model.Parameters.Add("?TitleSizeSCF", MySqlDbType.Int32).Value = TitleFontSizeSCF;
                            command_Model.Parameters.Add("?TitleSizeSCB", MySqlDbType.Int32).Value = TitleFontSizeSCB;
                            command_Model.Parameters.Add("?TitleColorSCF", MySqlDbType.Text).Value = TitleForeColorSCF;
                            command_Model.Parameters.Add("?TitleColorSCB", MySqlDbType.Text).Value = TitleForeColorSCB;
                            command_Model.ExecuteNonQuery();
                            IdReportModel = Convert.ToInt32(command_Model.Parameters["?IdReportModel"].Value);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
                res = FPOffer.Utility.Utility.SAVE_TYPE_MODEL.ERROR;
            }
            return res;
        }

        /// <summary>
        /// Aggiorna i testi di apertura e chiusura del report rtf
        /// </summary>
        /// <param name="idPrev"></param>
        /// <param name="idLanguageModel"></param>
        public void upDateTestiRTF(string idPrev, int idLanguageModel)
        {
            try
            {
                // The WinForms RichTextBox is used only to turn RTF into plain text, so stored RTF
                // that holds formatting but no visible characters counts as empty.
                RichTextBox rtb = new RichTextBox();
                // DlookUp reads TestoInRtf from documentitestirtf for this language and idPrev.
                // The language id is an int, and idPrev is escaped by escapeSqlText and wrapped in
                // single quotes. The result goes through ConnectDB.NZ with "" as the second
                // argument, then ToString.
                string testoInRtf = ConnectDB.NZ(ConnectDB.DlookUp("TestoInRtf", "documentitestirtf", "IdLanguageModel = " + idLanguageModel + " And IdPrev = '" + escapeSqlText(idPrev) + "'"), "").ToString();
                rtb.Rtf = testoInRtf;
                // The stored text replaces TestoInRTF only when it shows some characters;
                // otherwise the opening text loaded with the model stays. An RTF holding only a
                // font table, for example, gives Text "" and is ignored.
                if (!rtb.Text.Equals(""))
                {
                    this.TestoInRTF = testoInRtf;
                }
                // The closing text is looked up the same way and reuses the same RichTextBox. If
                // the first lookup or RTF assignment throws, the catch is reached and this one is
                // skipped.
                string testoFiRtf = ConnectDB.NZ(ConnectDB.DlookUp("TestoFiRtf", "documentitestirtf", "IdLanguageModel = " + idLanguageModel + " And IdPrev = '" + escapeSqlText(idPrev) + "'"), "").ToString();
                rtb.Rtf = testoFiRtf;
                if (!rtb.Text.Equals(""))
                {
                    this.TestoFiRTF = testoFiRtf;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Prepara un testo per l'uso all'interno di un letterale SQL
        /// </summary>
        private static string escapeSqlText(string value)
        {
            // Null becomes empty, so the quoted literal in the caller becomes ''.
            if (value == null) return "";
            // Each single quote is doubled, the SQL way to write a quote inside a literal:
            // l'offerta becomes l''offerta.
            string escaped = value.Replace("'", "''");
            // MySQL by default treats backslash as an escape character inside string literals, so
            // for MySQL each backslash is doubled as well, e.g. a\b becomes a\\b. For Access and
            // MSSQL the backslash is left as it is.
            if (ConnectDB.DBAttivo == Connection.DBType.MySQL) escaped = escaped.Replace("\\", "\\\\");
            return escaped;
        }

        /// <summary>
        /// Aggiorna i dati della ditta nel footer delle pagine
        /// </summary>
        /// <param name="ds"></param>
        public void upDateFooterPageDatiDitta(DATA_EXCHANGE.DataSet_Report ds)
        {
            try
            {
                // A null ds or a null Ditta table leaves FooterPageDatiDitta unchanged.
                if (ds != null)
                {
                    if (ds.Ditta != null)
                    {
                        // Only the first Ditta row is used: DittaRagSoc, a CRLF, then DittaNote,
                        // each through NZ with "" as the second argument. An empty Ditta table
                        // throws on Rows[0]; the catch logs it and the footer keeps its previous
                        // text.
                        string _textDataCompany = ConnectDB.NZ(ds.Ditta.Rows[0]["DittaRagSoc"], "").ToString() + "\r\n" + ConnectDB.NZ(ds.Ditta.Rows[0]["DittaNote"], "").ToString();
                        if (!_textDataCompany.Equals(""))
                        {
                            FooterPageDatiDitta = _textDataCompany;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        #endregion

        #region ST
        /// <summary>
        /// Aggiorna il font nel testoRTF Serie
        /// </summary>
        /// <param name="fontModel"></param>
        /// <param name="fKIdReportType"></param>
        /// <param name="fKIdReportStyle"></param>
        /// <param name="idLanguageModel"></param>
        public void updateFont_ST(string fontModel, int fKIdReportType, int fKIdReportStyle, int idLanguageModel)
        {
            try
            {
                DataTable dt = new DataTable();
                String strSql = "";
                // The filter text is the same for every engine, with the three ints concatenated.
                // Each serie row found is then rewritten one by one in the loop below.
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        strSql = "SELECT s.* " +
                                 "FROM serie s " +
                                 "WHERE FKIdReportType = " + fKIdReportType + " " +
                                 "AND FKIdReportStyle = " + fKIdReportStyle + " " +
                                 "AND IdLanguageModel = " + idLanguageModel;
                        dt = ConnectDB_ACCESS.RiempiTabella_ACCESS(dt, strSql, true);
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        strSql = "SELECT s.* " +
                                 "FROM serie s " +
                                 "WHERE FKIdReportType = " + fKIdReportType + " " +
                                 "AND FKIdReportStyle = " + fKIdReportStyle + " " +
                                 "AND IdLanguageModel = " + idLanguageModel;
                        dt = ConnectDB.RiempiTabella_MSQL(dt, strSql, true);
                        break;
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // One RichEditControl is created and reused for every row. Each assignment
                        // to RtfText loads a new document in place of the previous one, so no
                        // content carries over between rows.
                        RichEditControl tmpRTB = new RichEditControl();
                        foreach (DataRow dr in dt.Rows)
                        {
                            try
                            {
                                tmpRTB.RtfText = dr["TestRtfST"].ToString();
                                // The change spans the whole document range between
                                // BeginUpdateCharacters and EndUpdateCharacters. Only FontName is
                                // set; sizes, colors and other character properties stay as they
                                // were in the stored RTF.
                                DevExpress.XtraRichEdit.API.Native.CharacterProperties cProp = tmpRTB.Document.BeginUpdateCharacters(tmpRTB.Document.Range);
                                cProp.FontName = fontModel;
                                tmpRTB.Document.EndUpdateCharacters(cProp);
                                // The write-back runs inside the per-row try, so a row that fails
                                // to load, convert or save is logged and the next row is still
                                // processed.
                                switch (ConnectDB.DBAttivo)
                                {
                                    case Connection.DBType.Access:
                                        OleDbCommand command_SerieST_Access = new OleDbCommand();
                                        command_SerieST_Access.Connection = ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                        command_SerieST_Access.CommandType = CommandType.Text;
                                        command_SerieST_Access.CommandTimeout = 2147483;
                                        command_SerieST_Access.Parameters.Clear();
                                        // Positional again: the Adds must follow the SET marker
                                        // and then the four WHERE markers in order, because OleDb
                                        // treats the ?names only as labels. The key is CodSerie
                                        // plus type, style and language, so every serie row with
                                        // that code and filter gets this row's RTF.
                                        command_SerieST_Access.CommandText = "UPDATE `Serie` " +
                                                                           "SET `TestRtfST` = ?  " +
                                                                           "WHERE `CodSerie` = ? " +
                                                                           "AND `FKIdReportType` = ? " +
                                                                           "AND `FKIdReportStyle` = ? " +
                                                                           "AND `IdLanguageModel` = ?";
                                        command_SerieST_Access.Parameters.Add("?TestRtfST", OleDbType.LongVarChar).Value = tmpRTB.RtfText;
                                        command_SerieST_Access.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodSerie"], "").ToString();
                                        command_SerieST_Access.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = fKIdReportType;
                                        command_SerieST_Access.Parameters.Add("?FKIdReportStyle", OleDbType.BigInt).Value = fKIdReportStyle;
                                        command_SerieST_Access.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = idLanguageModel;
                                        command_SerieST_Access.ExecuteNonQuery();
                                        break;
                                    case Connection.DBType.MySQL:
                                    case Connection.DBType.MSSQL:
                                        MySqlConnection MySql_Connection = ConnectionRepository.mySqlConnection;
                                        if (MySql_Connection != null && MySql_Connection.State == ConnectionState.Closed) MySql_Connection.Open();

                                        MySqlCommand command_SerieST = new MySqlCommand();
                                        command_SerieST.Connection = MySql_Connection;
                                        command_SerieST.CommandType = CommandType.Text;
                                        command_SerieST.CommandTimeout = 2147483;
                                        command_SerieST.CommandText = "UPDATE `Serie` " +
                                                               "SET `TestRtfST` = ?TestRtfST " +
                                                               "WHERE `CodSerie` = ?CodSerie " +
                                                               "AND `FKIdReportType` = ?FKIdReportType " +
                                                               "AND `FKIdReportStyle` = ?FKIdReportStyle " +
                                                               "AND `IdLanguageModel` = ?IdLanguageModel";
                                        // Named markers, so this branch can add the filter ids
                                        // before the text without changing the binding.
                                        command_SerieST.Parameters.Clear();
                                        command_SerieST.Parameters.Add("?FKIdReportType", MySqlDbType.Int32).Value = fKIdReportType;
                                        command_SerieST.Parameters.Add("?FKIdReportStyle", MySqlDbType.Int32).Value = fKIdReportStyle;
                                        command_SerieST.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = idLanguageModel;
                                        command_SerieST.Parameters.Add("?TestRtfST", MySqlDbType.LongText).Value = tmpRTB.RtfText;
                                        command_SerieST.Parameters.Add("?CodSerie", MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["CodSerie"], "").ToString();
                                        command_SerieST.ExecuteNonQuery();
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }
        #endregion

        #region CFR
        /// <summary>
        /// Aggiorna il font nella Cover Front ReportType
        /// </summary>
        /// <param name="fkIdReportType"></param>
        /// <param name="fontModel"></param>
        public void updateFont_SCF(int fkIdReportType, String fontModel, int fKIdReportStyle)
        {
            try
            {
                // Sets TitleFontSCF on every stylecoverfront row whose FKIdReportStyleSCF is the
                // given style, but only if that style's FKIdReportType equals fkIdReportType.
                // Otherwise the inner joins match nothing and no row changes.
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        OleDbCommand command_CFR_Access = new OleDbCommand();
                        command_CFR_Access.Connection = ConnectDB_ACCESS._OleDbConnection_ACCESS;
                        command_CFR_Access.CommandType = CommandType.Text;
                        command_CFR_Access.CommandTimeout = 2147483;
                        command_CFR_Access.Parameters.Clear();
                        // Access wants the joined tables of an UPDATE nested in parentheses. The
                        // three ? markers bind by position: font first, then the type id, then the
                        // style id, the same order as the Add calls.
                        command_CFR_Access.CommandText = "UPDATE (reporttype INNER JOIN reportstyle ON reporttype.IdReportType=reportstyle.FKIdReportType) INNER JOIN stylecoverfront ON reportstyle.IdReportStyle=stylecoverfront.FKIdReportStyleSCF " +
                                                         "SET stylecoverfront.TitleFontSCF = ? WHERE (((reporttype.IdReportType)=?) AND ((reportstyle.IdReportStyle)=?));";
                        command_CFR_Access.Parameters.Add("?TitleFontSCF", OleDbType.LongVarChar).Value = fontModel;
                        command_CFR_Access.Parameters.Add("?IdReportType", OleDbType.BigInt).Value = fkIdReportType;
                        command_CFR_Access.Parameters.Add("?IdReportStyle", OleDbType.BigInt).Value = fKIdReportStyle;
                        command_CFR_Access.ExecuteNonQuery();
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        MySqlConnection MySql_Connection = ConnectionRepository.mySqlConnection;
                        if (MySql_Connection != null && MySql_Connection.State == ConnectionState.Closed) MySql_Connection.Open();

                        MySqlCommand command_CFR = new MySqlCommand();
                        command_CFR.Connection = MySql_Connection;
                        command_CFR.CommandType = CommandType.Text;
                        command_CFR.CommandTimeout = 2147483;
                        // Multi-table UPDATE with JOIN syntax: only scf appears in the SET list,
                        // and rt and rs serve only to filter.
                        command_CFR.CommandText = "UPDATE ReportType rt INNER JOIN ReportStyle rs ON rt.IdReportType = rs.FKIdReportType " +
                        "INNER JOIN StyleCoverFront scf ON rs.IdReportStyle = scf.FKIdReportStyleSCF " +
                        "SET scf.TitleFontSCF = ?TitleFontSCF " +
                        "WHERE rt.IdReportType = ?IdReportType AND rs.IdReportStyle = ?IdReportStyle ";
                        command_CFR.Parameters.Clear();
                        command_CFR.Parameters.Add("?TitleFontSCF", MySqlDbType.VarChar).Value = fontModel;
                        command_CFR.Parameters.Add("?IdReportType", MySqlDbType.Int32).Value = fkIdReportType;
                        command_CFR.Parameters.Add("?IdReportStyle", MySqlDbType.Int32).Value = fKIdReportStyle;
                        command_CFR.ExecuteNonQuery();
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }
        #endregion

        #region CRR
        /// <summary>
        /// Aggiorna il font nella Cover Retro ReportType
        /// </summary>
        /// <param name="fkIdReportType"></param>
        /// <param name="fontModel"></param>
        public void updateFont_SCB(int fkIdReportType, String fontModel, int fKIdReportStyle)
        {
            try
            {
                // Same as updateFont_SCF, for the back cover: stylecoverback rows linked through
                // FKIdReportStyleSCB to a style of the given type get TitleFontSCB.
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        OleDbCommand command_CRR_Access = new OleDbCommand();
                        command_CRR_Access.Connection = ConnectDB_ACCESS._OleDbConnection_ACCESS;
                        command_CRR_Access.CommandType = CommandType.Text;
                        command_CRR_Access.CommandTimeout = 2147483;
                        command_CRR_Access.Parameters.Clear();
                        command_CRR_Access.CommandText = "UPDATE (reporttype INNER JOIN reportstyle ON reporttype.IdReportType=reportstyle.FKIdReportType) INNER JOIN stylecoverback ON reportstyle.IdReportStyle=stylecoverback.FKIdReportStyleSCB " +
                                                         "SET stylecoverback.TitleFontSCB = ? WHERE (((reporttype.IdReportType)=?) AND ((reportstyle.IdReportStyle)=?));";
                        command_CRR_Access.Parameters.Add("?TitleFontSCB", OleDbType.LongVarChar).Value = fontModel;
                        command_CRR_Access.Parameters.Add("?IdReportType", OleDbType.BigInt).Value = fkIdReportType;
                        command_CRR_Access.Parameters.Add("?IdReportStyle", OleDbType.BigInt).Value = fKIdReportStyle;
                        command_CRR_Access.ExecuteNonQuery();
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        MySqlConnection MySql_Connection = ConnectionRepository.mySqlConnection;
                        if (MySql_Connection != null && MySql_Connection.State == ConnectionState.Closed) MySql_Connection.Open();

                        MySqlCommand command_CRR = new MySqlCommand();
                        command_CRR.Connection = MySql_Connection;
                        command_CRR.CommandType = CommandType.Text;
                        command_CRR.CommandTimeout = 2147483;
                        // As in the front-cover method, only scb is written; the join through
                        // ReportStyle limits the change to styles that belong to the given report
                        // type.
                        command_CRR.CommandText = "UPDATE ReportType rt INNER JOIN ReportStyle rs ON rt.IdReportType = rs.FKIdReportType " +
                        "INNER JOIN StyleCoverBack scb ON rs.IdReportStyle = scb.FKIdReportStyleSCB " +
                        "SET scb.TitleFontSCB = ?TitleFontSCB " +
                        "WHERE rt.IdReportType = ?IdReportType AND rs.IdReportStyle = ?IdReportStyle ";
                        command_CRR.Parameters.Clear();
                        command_CRR.Parameters.Add("?TitleFontSCB", MySqlDbType.VarChar).Value = fontModel;
                        command_CRR.Parameters.Add("?IdReportType", MySqlDbType.Int32).Value = fkIdReportType;
                        command_CRR.Parameters.Add("?IdReportStyle", MySqlDbType.Int32).Value = fKIdReportStyle;
                        command_CRR.ExecuteNonQuery();
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }
        #endregion
        /// <summary>
        /// Returns the DescReportStyle text of the reportstyle row with the given id and type. It
        /// returns "" when no row matches, when the fill helper returns null, or when the query
        /// throws.
        /// </summary>
        public static String getColorIconSP(int FKIdReportType, int IdReportStyle)
        {
            String color = "";
            try
            {
                DataTable dt = new DataTable();
                String strSql = "";
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        // Both ids are ints concatenated into the filter, and the same text runs
                        // on every engine.
                        strSql = "SELECT * FROM reportstyle WHERE IdReportStyle = " + IdReportStyle + " AND FKIdReportType = " + FKIdReportType;
                        dt = ConnectDB_ACCESS.RiempiTabella_ACCESS(dt, strSql, true);
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        strSql = "SELECT * FROM reportstyle WHERE IdReportStyle = " + IdReportStyle + " AND FKIdReportType = " + FKIdReportType;
                        dt = ConnectDB.RiempiTabella_MSQL(dt, strSql, true);
                        break;
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The break leaves the loop after the first row, so when several rows
                        // match, only the first one read is used.
                        foreach (DataRow dr in dt.Rows)
                        {
                            color = dr["DescReportStyle"].ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
            return color;
        }
        /// <summary>
        /// Rebuilds every type 2 model and serie row as a copy of the type 1 rows. Returns true
        /// only when both batches report at least one affected row.
        /// </summary>
        public static bool saveConfigurazione_OffertaPerIlClienteRidotta()
        {
            bool res = false;
            try
            {
                // The id is read before the DELETE. Type 2 rows removed by this statement may hold
                // the current maximum, in which case the id is still counted above them. Each
                // copied row takes the next id from it, in the order of the type 1 ids.
                int max_IdReportModel = getNewIdReportModel();

                // This method does not look at DBAttivo; it always runs on
                // ConnectionRepository.mySqlConnection, which is opened here when its state is
                // Closed.
                MySqlConnection MySql_Connection = ConnectionRepository.mySqlConnection;
                if (MySql_Connection != null && MySql_Connection.State == ConnectionState.Closed) MySql_Connection.Open();

                MySqlCommand command = new MySqlCommand();
                command.Connection = MySql_Connection;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 2147483;
                // One batch of two statements. The DELETE empties type 2 first, so running it
                // again gives a fresh set and no duplicates. Example: max_IdReportModel 51 and
                // type 1 ids 3, 7, 9 have 0, 1 and 2 smaller type 1 ids, so the copies get ids 51,
                // 52 and 53. The copies keep layout, logos, texts and fonts, but StampaCompany,
                // StampaCondizioniGeneraliDiVendita and Fascicola are stored as 0.
                command.CommandText = "DELETE FROM reportmodel WHERE FKIdReportTypeModel = 2; " +
                "INSERT INTO reportmodel (IdReportModel, FKIdReportTypeModel, FKIdReportStyleModel, FKIdStyleCoverFront, FKIdStyleCoverBack, FKIdStylePage, IdLanguageModel, LogoSCF, LogoWidthSCF, LogoHeightSCF, LogoLocationXSCF, LogoLocationYSCF, LogoSCB, LogoWidthSCB, LogoHeightSCB, LogoLocationXSCB, LogoLocationYSCB, LogoSP, LogoWidthSP, LogoHeightSP, LogoLocationXSP, LogoLocationYSP, TitleSCF, TitleSCB, CompanyImage, CompanyRTF, DatiDittaRTF, TestoInRTF, TestoFiRTF, CondzioniGeneraliDiVenditaRTF, StampaTestoIn, StampaTestoFi, StampaCompany, StampaCondizioniGeneraliDiVendita, FontModel, CompanyLayoutPage, Fascicola, ShowLogoSCF, ShowLogoSCB, ShowLogoSP, TitleSizeSCF, TitleSizeSCB, TitleColorSCF, TitleColorSCB) " +
                "SELECT " + max_IdReportModel + " + (SELECT COUNT(*) FROM reportmodel r WHERE r.FKIdReportTypeModel = 1 AND r.IdReportModel < reportmodel.IdReportModel), 2, FKIdReportStyleModel, FKIdStyleCoverFront, FKIdStyleCoverBack, FKIdStylePage, IdLanguageModel, LogoSCF, LogoWidthSCF, LogoHeightSCF, LogoLocationXSCF, LogoLocationYSCF, LogoSCB, LogoWidthSCB, LogoHeightSCB, LogoLocationXSCB, LogoLocationYSCB, LogoSP, LogoWidthSP, LogoHeightSP, LogoLocationXSP, LogoLocationYSP, TitleSCF, TitleSCB, CompanyImage, CompanyRTF, DatiDittaRTF, TestoInRTF, TestoFiRTF, CondzioniGeneraliDiVenditaRTF, StampaTestoIn, StampaTestoFi, 0, 0, FontModel, CompanyLayoutPage, 0, ShowLogoSCF, ShowLogoSCB, ShowLogoSP, TitleSizeSCF, TitleSizeSCB, TitleColorSCF, TitleColorSCB FROM reportmodel WHERE FKIdReportTypeModel = 1 ";
                int result = command.ExecuteNonQuery();
                // When the batch reports no affected rows, serie is left alone and res stays
                // false.
                if (result >= 1)
                {
                    // The serie copies for type 2 keep CodSerie, style, language, TestRtfST,
                    // ImmagineST, STLayoutPage and both dates. StampaST is stored as 1, and
                    // StampaRC, StampaCT, StampaAP1 and StampaAP2 as 0. The same command object
                    // and timeout are reused; only the text changes.
                    command.CommandText = "DELETE FROM serie WHERE FKIdReportType = 2; " +
                    "INSERT INTO serie (CodSerie, FKIdReportType, FKIdReportStyle, IdLanguageModel, StampaRC, StampaST, TestRtfST, ImmagineST, StampaCT, STLayoutPage, DataUltMod, DataUltImp, StampaAP1, StampaAP2) " +
                    "SELECT CodSerie, 2, FKIdReportStyle, IdLanguageModel, 0, 1, TestRtfST, ImmagineST, 0, STLayoutPage, DataUltMod, DataUltImp, 0, 0 FROM serie WHERE FKIdReportType = 1;";
                    result = command.ExecuteNonQuery();
                    // True needs this second batch to report rows too. With no type 1 serie rows
                    // the models have already been copied, yet the method returns false.
                    if (result >= 1)
                    {
                        res = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and false is returned. Statements that already ran are not
                // undone, since no transaction wraps the two batches.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
            return res;
        }


        /// <summary>
        /// Converts an Image to bytes through the TypeConverter registered for Bitmap; any
        /// exception during the conversion gives null.
        /// </summary>
        static byte[] setImage(System.Drawing.Image img)
        {
            try
            {
                System.ComponentModel.TypeConverter tc = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Bitmap));
                byte[] bytes = (byte[])tc.ConvertTo(img, typeof(byte[]));
                return (byte[])tc.ConvertTo(img, typeof(byte[]));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a stylecoverfront row with the fixed IdSCF 0 for the given report style and
        /// background image. The title gets fixed values: font Verdana, size 70, color -1 and
        /// location 20, 20.
        /// </summary>
        public static void INSERT_INTO_PERSONAL_SCF(int FKIdReportStyleModel, byte[] BackgroundImageSCF)
        {
            try
            {
                switch (ConnectDB.DBAttivo)
                {
                    // The Access case has an empty body: the call returns without writing
                    // anything.
                    case Connection.DBType.Access:
                        break;
                    case Connection.DBType.MySQL:
                        MySqlConnection MySql_Connection = ConnectionRepository.mySqlConnection;
                        if (MySql_Connection != null && MySql_Connection.State == ConnectionState.Closed) MySql_Connection.Open();

                        MySqlCommand command = new MySqlCommand();
                        command.Connection = MySql_Connection;
                        command.CommandType = CommandType.Text;
                        // The title values go into the cover style's own TitleFontSizeSCF and
                        // TitleForeColorSCF columns. loadConfigurazione reads those only when the
                        // model row's TitleSizeSCF or TitleColorSCF is NULL.
                        command.CommandText = "INSERT INTO `stylecoverfront` (`IdSCF`, `FKIdReportStyleSCF`, `BackgroundImageSCF`, `TitleFontSCF`, `TitleFontSizeSCF`, `TitleForeColorSCF`, `TitleLocationXSCF`, `TitleLocationYSCF`) VALUES (?IdSCF,?FKIdReportStyleSCF,?BackgroundImageSCF,?TitleFontSCF,?TitleFontSizeSCF,?TitleForeColorSCF,?TitleLocationXSCF,?TitleLocationYSCF);";
                        command.Parameters.Clear();
                        command.Parameters.Add("?IdSCF", MySqlDbType.Int32).Value = 0;
                        command.Parameters.Add("?FKIdReportStyleSCF", MySqlDbType.Int32).Value = FKIdReportStyleModel;
                        command.Parameters.Add("?BackgroundImageSCF", MySqlDbType.LongBlob).Value = BackgroundImageSCF;
                        command.Parameters.Add("?TitleFontSCF", MySqlDbType.String).Value = "Verdana";
                        command.Parameters.Add("?TitleFontSizeSCF", MySqlDbType.Int32).Value = 70;
                        command.Parameters.Add("?TitleForeColorSCF", MySqlDbType.String).Value = -1;
                        command.Parameters.Add("?TitleLocationXSCF", MySqlDbType.Double).Value = 20;
                        command.Parameters.Add("?TitleLocationYSCF", MySqlDbType.Double).Value = 20;
						command.CommandTimeout = 2147483;
						command.ExecuteNonQuery();
                        break;
                    // Of the methods in this class, only this one and DELETE_PERSONAL_SCF give
                    // MSSQL its own branch. It uses ConnectionRepository.sqlServerConection and
                    // SqlCommand with @-named parameters, opened only when Closed.
                    case Connection.DBType.MSSQL:
                        SqlConnection SQLSERVER_Connection = ConnectionRepository.sqlServerConection;
                        if (SQLSERVER_Connection != null && SQLSERVER_Connection.State == ConnectionState.Closed)
                            SQLSERVER_Connection.Open();

                        SqlCommand command_2 = new SqlCommand();
                        command_2.Connection = SQLSERVER_Connection;
                        command_2.CommandType = CommandType.Text;
                        command_2.CommandTimeout = 2147483;
                        command_2.CommandText = "INSERT INTO stylecoverfront (IdSCF, FKIdReportStyleSCF, BackgroundImageSCF, TitleFontSCF, TitleFontSizeSCF, TitleForeColorSCF, TitleLocationXSCF, TitleLocationYSCF) VALUES (@IdSCF,@FKIdReportStyleSCF,@BackgroundImageSCF,@TitleFontSCF,@TitleFontSizeSCF,@TitleForeColorSCF,@TitleLocationXSCF,@TitleLocationYSCF);";
                        command_2.Parameters.Clear();
                        command_2.Parameters.Add("@IdSCF", SqlDbType.Int).Value = 0;
                        command_2.Parameters.Add("@FKIdReportStyleSCF", SqlDbType.Int).Value = FKIdReportStyleModel;
                        // The same fixed font, size, color and location values as the MySQL
                        // branch, with the image sent as VarBinary.
                        command_2.Parameters.Add("@BackgroundImageSCF", SqlDbType.VarBinary).Value = BackgroundImageSCF;
                        command_2.Parameters.Add("@TitleFontSCF", SqlDbType.VarChar).Value = "Verdana";
                        command_2.Parameters.Add("@TitleFontSizeSCF", SqlDbType.Int).Value = 70;
                        command_2.Parameters.Add("@TitleForeColorSCF", SqlDbType.VarChar).Value = -1;
                        command_2.Parameters.Add("@TitleLocationXSCF", SqlDbType.Float).Value = 20;
                        command_2.Parameters.Add("@TitleLocationYSCF", SqlDbType.Float).Value = 20;
                        command_2.ExecuteNonQuery();
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// Removes every stylecoverfront row with IdSCF 0, the id INSERT_INTO_PERSONAL_SCF writes.
        /// As there, Access does nothing, and failures are only logged.
        /// </summary>
        public static void DELETE_PERSONAL_SCF()
        {
            try
            {
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        break;
                    case Connection.DBType.MySQL:
                        MySqlConnection MySql_Connection = ConnectionRepository.mySqlConnection;
                        if (MySql_Connection != null && MySql_Connection.State == ConnectionState.Closed) MySql_Connection.Open();

                        MySqlCommand command = new MySqlCommand();
                        command.Connection = MySql_Connection;
                        command.CommandType = CommandType.Text;
                        command.CommandText = "DELETE FROM `stylecoverfront` WHERE `IdSCF` = ?IdSCF";
                        command.Parameters.Clear();
                        command.Parameters.Add("?IdSCF", MySqlDbType.Int32).Value = 0;
						command.CommandTimeout = 2147483;
						command.ExecuteNonQuery();
                        break;
                    case Connection.DBType.MSSQL:
                        SqlConnection SQLSERVER_Connection = ConnectionRepository.sqlServerConection;
                        if (SQLSERVER_Connection != null && SQLSERVER_Connection.State == ConnectionState.Closed)
                            SQLSERVER_Connection.Open();

                        SqlCommand command_2 = new SqlCommand();
                        command_2.Connection = SQLSERVER_Connection;
                        command_2.CommandType = CommandType.Text;
                        command_2.CommandTimeout = 2147483;
                        // Mirrors the MySQL DELETE with the same fixed id 0, bound as an @-named
                        // SqlCommand parameter on the SQL Server connection.
                        command_2.CommandText = "DELETE FROM stylecoverfront WHERE IdSCF = @IdSCF";
                        command_2.Parameters.Clear();
                        command_2.Parameters.Add("@IdSCF", SqlDbType.Int).Value = 0;
                        command_2.ExecuteNonQuery();
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

    }
}
