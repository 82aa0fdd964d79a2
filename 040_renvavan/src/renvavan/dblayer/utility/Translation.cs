/*
 * Looks up translated text in the translation table through the configuration connection. The
 * upper-cased culture names the column to read, so en-us reads [EN-US]. getTranslation finds the
 * row by id and getTranslationByItalian by the text in the it-it column. Each returns the first
 * matching row's value and falls back to message when the culture fails IsColumnName, FillTable
 * returns null or no row matches.
 */
namespace renvavan.dblayer.utility
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using renvavan.dblayer.provider;
    using renvavan.dblayer.utility.grid;
    using renvavan.dbmanager;

    public class Translation
    {
        /// <summary>
        /// Doubles single quotes so id or message stays inside its quoted SQL literal; O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The culture becomes a bracketed column name, so only letters, digits, underscores and
        /// single hyphens are accepted.
        /// </summary>
        private static bool IsColumnName(string column)
        {
            return !string.IsNullOrEmpty(column)
                && !column.Contains("--")
                && column.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '-');
        }

        public static string getTranslation(string id, string culture, string message)
        {
            // A null culture throws here before any query runs; the upper-cased text is both
            // validated and used as the column name.
            var column = culture.ToUpper();
            if (!IsColumnName(column))
            {
                return message;
            }

            var sql = "select [" + column + "] from translation where id='" + EscapeSqlValue(id) + "'";
            var dt = CreateDataTable.FillTable(sql, "configuration");
            {
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // A DBNull cell returns empty text, since its string form is empty, rather
                        // than the fallback message.
                        return dt.Rows[0][0].ToString();
                    }
                }

                return message;
            }
        }

        public static string getTranslationByItalian(string culture, string message)
        {
            var column = culture.ToUpper();
            if (!IsColumnName(column))
            {
                return message;
            }

            // The left side is the bracketed Italian column, so the condition compares its text
            // to the message.
            var sql = "select [" + column + "] from translation where [it-it]='" + EscapeSqlValue(message) + "'";
            var dt = CreateDataTable.FillTable(sql, "configuration");
            {
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.Rows[0][0].ToString();
                    }
                }

                return message;
            }
        }
    }
}
