/*
 * Gathers the names of the SQL queries the data layer runs as public string constants. Each value
 * spells its own identifier, so the key string is the same text a maintainer reads in code.
 * QuerySourceFiles lists the XML files that hold the definitions, and the later blocks here carry
 * comments naming their file. C# inlines const values into every assembly that references them, so
 * changing a value means recompiling those callers as well as this one.
 */
#region USING DIRECTIVES

using System.Web;

#endregion USING DIRECTIVES

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// Identifiers are unique and each value equals its identifier, so no two constants share a
    /// string. A new key has to keep both rules, or two names would carry the same key.
    /// </summary>
    public static class QueryNameConstants
    {
        /// <summary>
        /// Like every key here, GET_VAR is a plain string. Nothing in this class checks it against
        /// a query definition, so a value with no matching definition still compiles without
        /// complaint.
        /// </summary>
        public const string GET_VAR = "GET_VAR";

        /// <summary>
        /// This is a group of two GET_ keys and one UPDATE_ key over printable classes. The prefix
        /// is only part of the string, and nothing here enforces that a GET_ key reads or an
        /// UPDATE_ key writes.
        /// </summary>
        public const string GET_PRINTABLE_OR_NOT_CLASSES = "GET_PRINTABLE_OR_NOT_CLASSES";
        public const string GET_ALL_PRINTABLE_CLASSES = "GET_ALL_PRINTABLE_CLASSES";
        public const string UPDATE_ALL_PRINTABLE_CLASSES = "UPDATE_ALL_PRINTABLE_CLASSES";          
    
        /// <summary>
        /// The keys from here to UPDATE_JOB_CLIENTE carry no group comment, and nothing in this
        /// class ties them to one particular entry of QuerySourceFiles. Their names mention JOB,
        /// SERIE, COMPONENTS, STOCK_CODE, FIRMINFO, COLLAB and others.
        /// </summary>
        public const string GET_ACC_SILICONE = "GET_ACC_SILICONE";        
        public const string GET_JOB_USER = "GET_JOB_USER";
        public const string GET_JOB_YEAR = "GET_JOB_YEAR";
        public const string GET_JOB_STATE = "GET_JOB_STATE";
        public const string GET_REPLACE_PROFILE = "GET_REPLACE_PROFILE";
        /// <summary>
        /// These are three separate keys. Code that picks one by series type has to make that
        /// choice itself, because this class holds no mapping from DalSerieType to them.
        /// </summary>
        public const string GET_SERIE_TYPE_GLASS = "GET_SERIE_TYPE_GLASS";
        public const string GET_SERIE_TYPE_PAN = "GET_SERIE_TYPE_PAN";
        public const string GET_SERIE_TYPE_PROF = "GET_SERIE_TYPE_PROF";
        public const string GET_PROFILE_COMPONENTS = "GET_PROFILE_COMPONENTS";
        public const string GET_PANEL_COMPONENTS = "GET_PANEL_COMPONENTS";
        public const string GET_GLASS_COMPONENTS = "GET_GLASS_COMPONENTS";
        public const string GET_ALL_COMPONENTS_FLAG = "GET_ALL_COMPONENTS_FLAG";
        public const string GET_ALL_COMPONENTS = "GET_ALL_COMPONENTS";
        public const string GET_COLOR_ID_BY_CODE = "GET_COLOR_ID_BY_CODE";
        public const string GET_SERIE_CODE_DESCR_FROM_GLASS = "GET_SERIE_CODE_DESCR_FROM_GLASS";
        public const string GET_SERIE_CODE_DESCR_FROM_PANEL = "GET_SERIE_CODE_DESCR_FROM_PANEL";
        public const string GET_SERIE_CODE_DESCR_FROM_PROFILI = "GET_SERIE_CODE_DESCR_FROM_PROFILI";
        /// <summary>
        /// PROF0 to PROF2 differ only in the trailing digit. A string built as
        /// "GET_STOCK_CODE_PROF" plus a digit equals one of these values only for 0, 1 or 2; for
        /// example, adding 1 gives "GET_STOCK_CODE_PROF1", which matches this line's neighbour. Any
        /// other digit needs a new constant here.
        /// </summary>
        public const string GET_STOCK_CODE_PROF0 = "GET_STOCK_CODE_PROF0";
        public const string GET_STOCK_CODE_PROF1 = "GET_STOCK_CODE_PROF1";
        public const string GET_STOCK_CODE_PROF2 = "GET_STOCK_CODE_PROF2";
        public const string GET_TRATT_SUP_ID_BY_CODE = "GET_TRATT_SUP_ID_BY_CODE";
        public const string GET_PROFILE_DESCR = "GET_PROFILE_DESCR";        
        public const string GET_FIRMINFO_PIVA_AI2 = "GET_FIRMINFO_PIVA_AI2";
        public const string GET_JOB_UNIQUE_ID = "GET_JOB_UNIQUE_ID";
        public const string GET_JOB_DATACONSEGNA = "GET_JOB_DATACONSEGNA";
        public const string GET_JOB_DATACONSEGNA_PREV = "GET_JOB_DATACONSEGNA_PREV";
        public const string GET_JOB_INFO_CUSTOMERSITE_CIO = "GET_JOB_INFO_CUSTOMERSITE_CIO";
        public const string GET_TT_VALUE = "GET_TT_VALUE";
        public const string GET_FS_VALUE = "GET_FS_VALUE";
        public const string GET_RS_VALUE = "GET_RS_VALUE";
        public const string GET_VALCE_VALUE = "GET_VALCE_VALUE";
        public const string GET_ID_STRUCT = "GET_ID_STRUCT";
        public const string GET_JOB_STRUCT_LABELS = "GET_JOB_STRUCT_LABELS";
        public const string GET_JOB_CE_INFO = "GET_JOB_CE_INFO";
        public const string GET_STRUCT_INFO = "GET_STRUCT_INFO";
        public const string GET_FIRMINFO = "GET_FIRMINFO";
        public const string GET_JOB_NUMDOP = "GET_JOB_NUMDOP";
        public const string GET_SERIEPROFILI_ITEM = "GET_SERIEPROFILI_ITEM";
        public const string GET_CLIENTI_INFO = "GET_CLIENTI_INFO";
        public const string GET_JOB_DESCR = "GET_JOB_DESCR";
        public const string GET_GUIDJOB = "GET_GUIDJOB";                     
        public const string GET_GLASS_AREA = "GET_GLASS_AREA";
        public const string GET_VOCE_ITEM = "GET_VOCE_ITEM";
        public const string GET_WH_ITEM = "GET_WH_ITEM";
        public const string GET_QTY_ITEM = "GET_QTY_ITEM";
        public const string GET_ETIC_ANFIT = "GET_ETIC_ANFIT";
        public const string UPDATE_ETIC_ANFIT = "UPDATE_ETIC_ANFIT";
        public const string UPDATE_PROVAITT_FINESTRA_CE = "UPDATE_PROVAITT_FINESTRA_CE";
        public const string UPDATE_PROVAITT_PORTA_CE = "UPDATE_PROVAITT_PORTA_CE";
        /// <summary>
        /// The read key above is GET_GUIDJOB while this one is UPDATE_JOBGUID, with the words in
        /// the other order. The pair can't be derived by swapping prefixes, so both strings must be
        /// used exactly as written.
        /// </summary>
        public const string UPDATE_JOBGUID = "UPDATE_JOBGUID";
        public const string GET_COLLAB_POSAT = "GET_COLLAB_POSAT";
        public const string GET_CLIENTI = "GET_CLIENTI";
        public const string GET_JOB_INFO_CLIENTE = "GET_JOB_INFO_CLIENTE";        
        public const string GET_COLLABORATORI = "GET_COLLABORATORI";
        public const string GET_COLLAB_JOB = "GET_COLLAB_JOB";
        public const string GET_POSAT_JOB = "GET_POSAT_JOB";
        public const string GET_CHARACTER_SET = "GET_CHARACTER_SET";        
        public const string UPDATE_JOB_NUMDOP = "UPDATE_JOB_NUMDOP";
        public const string GET_COLLABORATORI_INFO = "GET_COLLABORATORI_INFO";
        public const string GET_SEPARA_PROFILI_COMMESSA = "GET_SEPARA_PROFILI_COMMESSA";        
        public const string UPDATE_VOCE_INFO_STRUTTURA = "UPDATE_VOCE_INFO_STRUTTURA";
        public const string UPDATE_JOB_COLLABORATORE = "UPDATE_JOB_COLLABORATORE";
        public const string UPDATE_JOB_POSATORE = "UPDATE_JOB_POSATORE";
        public const string UPDATE_JOB_CLIENTE = "UPDATE_JOB_CLIENTE";



        /// <summary>
        /// This block runs down to GET_FILTERED_PROVAITT. The extra spaces before some equals signs
        /// are layout only and never enter the string values.
        /// </summary>
        public const string GET_MODEL_DICH_CE            = "GET_MODEL_DICH_CE";        
        public const string GET_TESTS_INFO               = "GET_TESTS_INFO";        
        public const string GET_STRUCT_TESTS             = "GET_STRUCT_TESTS";
        public const string GET_TESTS_FROM_CODE = "GET_TESTS_FROM_CODE";
        public const string GET_CERTIF_INFO              = "GET_CERTIF_INFO";        
        public const string GET_JOB_CERTIF_INFO          = "GET_JOB_CERTIF_INFO";        
        public const string GET_JOB_CE                   = "GET_JOB_CE";        
        public const string GET_ITT_CERT_JOB_CE          = "GET_ITT_CERT_JOB_CE";        
        public const string GET_CERTIF_VALUE_CE          = "GET_CERTIF_VALUE_CE";        
        public const string GET_CERTIF_ITTVALUE_CE       = "GET_CERTIF_ITTVALUE_CE";
        public const string GET_ITTVALUE_CE_BYDESCR = "GET_ITTVALUE_CE_BYDESCR";
        /// <summary>
        /// The keys from here to UPDATE_IIT_VALUE_JOB_CE contain IIT, while GET_ITT_CERT_JOB_CE and
        /// GET_CERTIF_ITTVALUE_CE contain ITT. Each value keeps its own letter order.
        /// </summary>
        public const string DEL_IIT_VALUE_JOB_CE = "DEL_IIT_VALUE_JOB_CE";
        public const string DEL_IIT_ALL_VALUES_ITEM_CE = "DEL_IIT_ALL_VALUES_ITEM_CE";
        public const string INSERT_IIT_VALUE_JOB_CE = "INSERT_IIT_VALUE_JOB_CE";
        public const string UPDATE_IIT_VALUE_JOB_CE = "UPDATE_IIT_VALUE_JOB_CE";



        public const string GET_IIT_INCLUDE_CE = "GET_IIT_INCLUDE_CE";
        public const string GET_IIT_CE_BYDICHIARACE = "GET_IIT_CE_BYDICHIARACE";        
        public const string GET_VAL_CE_BYJOB = "GET_VAL_CE_BYJOB";                
        public const string GET_APP_CE = "GET_APP_CE";                
        public const string GET_RULES_CE = "GET_RULES_CE";                
        public const string GET_OPTION_ITEM = "GET_OPTION_ITEM";        
        public const string GET_DOP_CE = "GET_DOP_CE";        
        public const string INSERT_VALUE_DOP_CE = "INSERT_VALUE_DOP_CE";        
        public const string GET_MAT_MOB_CE = "GET_MAT_MOB_CE";        
        public const string GET_ID_MAT_MOB_CE = "GET_ID_MAT_MOB_CE";                
        public const string GET_TESTS_FROM_ID_DESCR = "GET_TESTS_FROM_ID_DESCR";        
        public const string GET_TEST_VALUE = "GET_TEST_VALUE";         
        public const string GET_CERTIFCE_DATA_PERFATT = "GET_CERTIFCE_DATA_PERFATT";
        public const string GET_NORME_MARCATURA_CE = "GET_NORME_MARCATURA_CE";
        public const string GET_STRUCT_VALCE = "GET_STRUCT_VALCE";
        public const string GET_FILE_MANUAL_CE = "GET_FILE_MANUAL_CE";
        public const string GET_FILE_DAMAGE_CE = "GET_FILE_DAMAGE_CE";
        public const string UPDATE_DOP_CE = "UPDATE_DOP_CE";
        public const string GET_USE_CE           = "GET_USE_CE";
        public const string GET_DESCR_USE_CE = "GET_DESCR_USE_CE";
        public const string GET_TEST_CERT_CE = "GET_TEST_CERT_CE";
        public const string UPDATE_MATR_MOB_CE = "UPDATE_MATR_MOB_CE";
        public const string DEL_MATR_MOB_CE = "DEL_MATR_MOB_CE";
        public const string INSERT_MATR_MOB_CE = "INSERT_MATR_MOB_CE";
        public const string GET_ALL_PROVAITT = "GET_ALL_PROVAITT";
        public const string GET_FILTERED_PROVAITT = "GET_FILTERED_PROVAITT";

        /// <summary>
        /// Job keys with no earlier definition: delivery date update and the IFC export.
        /// </summary>
        public const string UPDATE_JOB_DATACONSEGNA = "UPDATE_JOB_DATACONSEGNA";
        public const string GET_JOB_ALL_STRUCT_INFO = "GET_JOB_ALL_STRUCT_INFO";
        public const string GET_JOB_IFC_FILE = "GET_JOB_IFC_FILE";
        public const string GET_JOB_NAME_EXP_IFC = "GET_JOB_NAME_EXP_IFC";
        public const string GET_JOB_STRUCT_IFC_IDS = "GET_JOB_STRUCT_IFC_IDS";
        /// <summary>
        /// GET_ID_MAT_MOB_CE_ALL is a separate value from GET_ID_MAT_MOB_CE in the CE block. The
        /// _ALL suffix makes a distinct key, not a flag on the shorter one.
        /// </summary>
        public const string GET_ID_MAT_MOB_CE_ALL = "GET_ID_MAT_MOB_CE_ALL";
        public const string GET_DESCR_CODE_PROFILE_LIST = "GET_DESCR_CODE_PROFILE_LIST";

        /// <summary>
        /// Load/save keys (LOADSAVECS.XML): names, flows, locks, use counts and favourites of the STR and BLK files.
        /// </summary>
        public const string GET_STR_NAME = "GET_STR_NAME";
        /// <summary>
        /// From GET_STR_NAME to UPDATE_BLK_FAVORITE, 22 of the 24 keys form STR/BLK twins that
        /// differ only in that word. GET_FLUSSO_PRODUTTIVO and GET_TIPI_BLOCCHI_PROFILI have no
        /// twin. The read keys end in NAME, while insert, update and delete end in NAMES.
        /// </summary>
        public const string INSERT_STR_NAMES = "INSERT_STR_NAMES";
        public const string UPDATE_STR_NAMES = "UPDATE_STR_NAMES";
        public const string DEL_STR_NAMES = "DEL_STR_NAMES";
        public const string GET_BLK_NAME = "GET_BLK_NAME";
        public const string INSERT_BLK_NAMES = "INSERT_BLK_NAMES";
        public const string UPDATE_BLK_NAMES = "UPDATE_BLK_NAMES";
        public const string DEL_BLK_NAMES = "DEL_BLK_NAMES";
        public const string GET_FLUSSO_PRODUTTIVO = "GET_FLUSSO_PRODUTTIVO";
        public const string GET_STR_ROOT_LK = "GET_STR_ROOT_LK";
        public const string GET_BLK_ROOT_LK = "GET_BLK_ROOT_LK";
        public const string GET_TIPI_BLOCCHI_PROFILI = "GET_TIPI_BLOCCHI_PROFILI";
        public const string GET_STR_USES_NUMBER = "GET_STR_USES_NUMBER";
        public const string GET_BLK_USES_NUMBER = "GET_BLK_USES_NUMBER";
        public const string UPDATE_STR_USES_NUMBER = "UPDATE_STR_USES_NUMBER";
        public const string UPDATE_BLK_USES_NUMBER = "UPDATE_BLK_USES_NUMBER";
        public const string GET_STR_MOST_COMMON = "GET_STR_MOST_COMMON";
        public const string GET_BLK_MOST_COMMON = "GET_BLK_MOST_COMMON";
        /// <summary>
        /// GET_STR_FAVORITES and GET_STR_FAVORITE, like their BLK twins, differ by one letter yet
        /// are separate values, so the plural and singular keys are not interchangeable.
        /// </summary>
        public const string GET_STR_FAVORITES = "GET_STR_FAVORITES";
        public const string GET_BLK_FAVORITES = "GET_BLK_FAVORITES";
        public const string GET_STR_FAVORITE = "GET_STR_FAVORITE";
        public const string GET_BLK_FAVORITE = "GET_BLK_FAVORITE";
        public const string UPDATE_STR_FAVORITE = "UPDATE_STR_FAVORITE";
        public const string UPDATE_BLK_FAVORITE = "UPDATE_BLK_FAVORITE";

        /// <summary>
        /// Archive keys (ARCHIVICS.XML): series corrections and graphic contacts.
        /// </summary>
        public const string GET_ALL_SERIE_PROFILE = "GET_ALL_SERIE_PROFILE";
        public const string GET_SERIE_PROFILE_BY_ID = "GET_SERIE_PROFILE_BY_ID";
        /// <summary>
        /// The correction keys mix wording: UPDATE_CORREZIONE_PROFILO and INSERT_CORREZIONE sit
        /// beside MODIFY_CORRECTION and DELETE_CORRECTION. The MODIFY_ and DELETE_ prefixes appear
        /// only in this group, so no key can be guessed from its siblings.
        /// </summary>
        public const string UPDATE_CORREZIONE_PROFILO = "UPDATE_CORREZIONE_PROFILO";
        public const string GET_ASSIGNED_PROFILE = "GET_ASSIGNED_PROFILE";
        public const string GET_PROFILE_CORRECTIONS = "GET_PROFILE_CORRECTIONS";
        public const string GET_ALL_LINEA_ESTETICA_PROFILO = "GET_ALL_LINEA_ESTETICA_PROFILO";
        public const string GET_ALL_LINEA_ESTETICA_BY_ID_PROFILO = "GET_ALL_LINEA_ESTETICA_BY_ID_PROFILO";
        public const string INSERT_CORREZIONE = "INSERT_CORREZIONE";
        public const string MODIFY_CORRECTION = "MODIFY_CORRECTION";
        public const string DELETE_CORRECTION = "DELETE_CORRECTION";
        /// <summary>
        /// The contact keys use DEL_ and INS_ rather than the DELETE_ and INSERT_ just above. As
        /// everywhere here, each string has to be matched as written.
        /// </summary>
        public const string DEL_CONTACT_GP_FOR_TYPE = "DEL_CONTACT_GP_FOR_TYPE";
        public const string INS_CONTACT_GP = "INS_CONTACT_GP";
        public const string GET_CONTACT_GP_ALL = "GET_CONTACT_GP_ALL";
        public const string GET_CONTACT_GP = "GET_CONTACT_GP";

        /// <summary>
        /// Quality keys (QUALITYCS.XML): checks planned on the production phases.
        /// </summary>
        public const string GET_FASI_CONTROLLI_COMMESSA = "GET_FASI_CONTROLLI_COMMESSA";
        /// <summary>
        /// Together with GET_FASI_CONTROLLI_COMMESSA, this key makes up the whole quality group,
        /// the one tied to the last file in QuerySourceFiles.All.
        /// </summary>
        public const string GET_FASI_CONTROLLI_STRUTTURA = "GET_FASI_CONTROLLI_STRUTTURA";
    }
}
