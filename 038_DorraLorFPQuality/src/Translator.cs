/*
 * Gives the application its translated strings through FENLERENTranslator, always under the single
 * resource name FPQUALITY. Load must run first: it registers a translator built from FPQUALITY.msg
 * in the startup folder, and every property and Run overload afterwards looks strings up under
 * that name. The properties turn fixed message keys into text. The Run overloads translate a plain
 * key, a key with named arguments, a status value, or a whole control, grid, tool strip or list
 * view under a key prefix.
 */
using System.IO;
using System.Windows.Forms;
using DorraLor.Core.Exceptions;
using DorraLor.Core.Globalization;
using DorraLor.DLKData;

namespace DorraLor.FPQuality
{
    internal static class Translator
    {
        #region Private members

        /// <summary>
        /// Shared by Load and every lookup, so registration and translation always refer to the
        /// same resource.
        /// </summary>
        private const string resourceName = "FPQUALITY";

        /// <summary>
        /// Prefixes for the key families; the known messages below follow them, for example ERROR_
        /// plus HARDLOCK.
        /// </summary>
        public const string LabelPrefix = "LABEL_";
        public const string QuestionLabelPrefix = "QUESTION_";
        public const string InfoLabelPrefix = "INFO_";
        public const string WarningLabelPrefix = "WARNING_";
        public const string ErrorLabelPrefix = "ERROR_";
        #endregion

        #region Known messages

        public static string ErrorMsgBoxCaption
        {
            // Each of these getters looks its key up again on every read; nothing is cached here,
            // so a lookup failure surfaces at the point of use.
            get { return Run("ERROR_MSGBOXCAPTION"); }
        }
        public static string InfoMsgBoxCaption
        {
            get { return Run("INFO_MSGBOXCAPTION"); }
        }
        public static string QuestionMsgBoxCaption
        {
            get { return Run("QUESTION_MSGBOXCAPTION"); }
        }
        public static string WarningMsgBoxCaption
        {
            get { return Run("WARNING_MSGBOXCAPTION"); }
        }

        public static string QuestionLabelDELETEJOB
        {
            get { return Run("QUESTION_DELETEJOB"); }
        }
        public static string QuestionLabelERASEJOB
        {
            get { return Run("QUESTION_ERASEJOB"); }
        }
        public static string QuestionLabelDELETEACCOUNT
        {
            get { return Run("QUESTION_DELETEACCOUNT"); }
        }
        public static string QuestionLabelDELETECHECK
        {
            get { return Run("QUESTION_DELETECHECK"); }
        }
        public static string QuestionLabelDELETEFEATURE
        {
            get { return Run("QUESTION_DELETEFEATURE"); }
        }
        public static string QuestionLabelDELETEACCEPTANCE
        {
            get { return Run("QUESTION_DELETEACCEPTANCE"); }
        }
        public static string QuestionLabelDELETEDOCUMENT
        {
            get { return Run("QUESTION_DELETEDOCUMENT"); }
        }
        public static string QuestionLabelDELETESAMPLING
        {
            get { return Run("QUESTION_DELETESAMPLING"); }
        }
        public static string QuestionLabelDELETEUTENSIL
        {
            get { return Run("QUESTION_DELETEUTENSIL"); }
        }
        public static string QuestionLabelDELETEPHASE
        {
            get { return Run("QUESTION_DELETEPHASE"); }
        }
        public static string QuestionLabelDELETEPLAN
        {
            get { return Run("QUESTION_DELETEPLAN"); }
        }
        public static string QuestionLabelDELETENONCONFORMITY
        {
            get { return Run("QUESTION_DELETENONCONFORMITY"); }
        }
        public static string QuestionLabelDELETENONCONFORMITYSOLUTION
        {
            get { return Run("QUESTION_DELETENONCONFORMITYSOLUTION"); }
        }
        public static string ErrorLabelAPPEXCEPTION
        {
            get { return Run("ERROR_APPEXCEPTION"); }
        }
        public static string ErrorLabelACCOUNTPASSWORD
        {
            get { return Run("ERROR_ACCOUNTPASSWORD"); }
        }
        public static string ErrorLabelHARDLOCK
        {
            get { return Run("ERROR_HARDLOCK"); }
        }
        public static string ErrorLabelQUALITYUNABLED
        {
            get { return Run("ERROR_QUALITYUNABLED"); }
        }
        #endregion

        #region Messages arguments

        /// <summary>
        /// Lets callers build named message arguments without referring to FENLERENTranslator
        /// directly; it adds nothing to the base class.
        /// </summary>
        internal class Argument : FENLERENTranslator.Argument
        {
            public Argument(string name, string data)
                : base(name, data)
            {}
        }
        #endregion

        public static string LabelUTENSILNOEXPIRATION
        {
            get { return Run("LABEL_UTENSILNOEXPIRATION"); }
        }
        public static string LabelJOBCOMPLETED
        {
            get { return Run("LABEL_JOBCOMPLETED"); }
        }
        public static string LabelJOBPROGRESS
        {
            get { return Run("LABEL_JOBPROGRESS"); }
        }
        public static string LabelNOINFO
        {
            get { return Run("LABEL_NOINFO"); }
        }

        /// <summary>
        /// The caller passes the date already formatted as text, and it is handed over under the
        /// argument name DATE.
        /// </summary>
        public static string LabelJOBQUALITYSETDESCRIPTION(string verificationDate)
        {
            return Run("LABEL_JOBQUALITYSETDESCRIPTION", new Argument("DATE", verificationDate));
        }

        public static void Load()
        {
            try
            {
                // The file path is built from the startup folder, so loading does not depend on
                // the current directory.
                FENLERENTranslator.Load(resourceName, new FENLERENTranslator(Path.Combine(Application.StartupPath, "FPQUALITY.msg")));
            }
            catch (System.Exception ex)
            {
                // Any loading error is rethrown as a FENLERENException with the original as its
                // inner exception; Program then shows it with a caption fallback, since translated
                // captions are unavailable.
                throw new FENLERENException("An error occurs loading the language file", ex);
            }
        }

        public static string Run(string key)
        {
            return FENLERENTranslator.Translate(resourceName, key);
        }

        public static void Run(string prefix, Control item, bool recurse)
        {
            FENLERENTranslator.Translate(resourceName, prefix, item, recurse);
        }

        public static void Run(string prefix, DataGridView dataGridView)
        {
            FENLERENTranslator.Translate(resourceName, prefix, dataGridView);
        }

        public static void Run(string prefix, ToolStrip toolStrip)
        {
            FENLERENTranslator.Translate(resourceName, prefix, toolStrip);
        }

        public static void Run(string prefix, ListView listView)
        {
            FENLERENTranslator.Translate(resourceName, prefix, listView);
        }

        /// <summary>
        /// Overload for messages with arguments; a call with only a key binds to Run(string) above
        /// instead, because overload resolution prefers the non-params form.
        /// </summary>
        public static string Run(string key, params Argument[] args)
        {
            return FENLERENTranslator.Translate(resourceName, key, args);
        }

        public static string Run(JobQualityCheckStatus status)
        {
            // The key is JOBQUALITYCHECKSTATUS_ followed by the status name in upper case, so a
            // member named Done would read JOBQUALITYCHECKSTATUS_DONE; renaming an enum member
            // changes the key it needs.
            return FENLERENTranslator.Translate(resourceName, string.Format("{0}{1}", "JOBQUALITYCHECKSTATUS_", status.ToString().ToUpper()));
        }
    }
}
