using System.Resources;
using DorraLor.Core.Diagnostics;


namespace DorraLor.Core.Exceptions
{
	/// <summary>
	/// Questa classe definisce delle proprietà statiche che restituiscono le stringhe di errore.
	/// </summary>
    public class ErrorStrings
    {
        #region Main Properties
        /// <summary>
        /// Fixed literal messages. The MySQL one contains a newline, so it shows as two lines in a
        /// dialog.
        /// </summary>
        public static string ErrorLoadingConfigurationFile { get { return "Error in laoding configuration file or file not found."; } }
        public static string ErrorMySQLConnector { get { return "MySQL connector not intalled on your computer.\nPlease install it and try again"; } }

        #endregion 

    }
}
