/*
 * Loads a translation file of key=value lines into a dictionary and returns translated strings by
 * key, with optional %name% placeholder substitution through String.Format. It also walks Windows
 * Forms controls, ListView and DataGridView column headers and ToolStrip items, and replaces each
 * text with the entry found under prefix plus that text. A static registry maps source names to
 * loaded translators. Load must be called before the static Translate overloads can find anything,
 * and those overloads turn any exception into an empty string or into no change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

#nullable enable

namespace DorraLor.Core.Globalization;

public class FENLERENTranslator
{
    #region Private Static
    /// <summary>
    /// Registry shared by every static Translate overload, keyed by source name; Load overwrites an
    /// existing entry for the same name, so a later translator replaces an earlier one.
    /// </summary>
    private static Dictionary<string, FENLERENTranslator>
        _languages = new Dictionary<string, FENLERENTranslator>();

    #endregion

    #region Class Argument
    /// <summary>
    /// A named value for a %Name% placeholder, with an optional alignment and format string that
    /// become part of the composite format item.
    /// </summary>
    public class Argument
    {
        #region Properties
        private readonly string _name;
        private readonly object _data;
        private readonly string _alignment;
        private readonly string _formatString;

        public string Name => _name;

        public object Data => _data;
        #endregion
        #region ctor
        public Argument(string name, object data, string alignment, string formatString)
        {
            _name = name;
            _data = data;
            _alignment = alignment;
            _formatString = formatString;
        }

        public Argument(string name, object data)
            : this(name, data, null, null)
        {
        }
        #endregion
        #region GetFormat
        /// <summary>
        /// Builds the format item for this argument's position, e.g. index 2, alignment "-10" and
        /// format "N2" give "{2,-10:N2}", while index 0 with neither gives "{0}".
        /// </summary>
        public string GetFormat(int index)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(index);
            if (!String.IsNullOrEmpty(_alignment))
            {
                sb.Append(',');
                sb.Append(_alignment);
            }

            if (!String.IsNullOrEmpty(_formatString))
            {
                sb.Append(':');
                sb.Append(_formatString);
            }

            return String.Format("{{{0}}}", sb.ToString());
        }
        #endregion
        #region Override ToString
        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>
        /// An empty string if <see cref="P:DorraLor.Core.Globalization.FENLERENTranslator.Argument.Data"/> is null; otherwise, the string
        /// representation of the <see cref="P:DorraLor.Core.Globalization.FENLERENTranslator.Argument.Data"/> object.
        /// </returns>
        public override string ToString()
        {
            if (_data == null)
                return String.Empty;

            return _data.ToString()!;
        }
        #endregion
    }
    #endregion
    #region Private
    private Dictionary<string, string> _dictionary;
    private readonly bool _echo;
    #endregion
    #region Public Indexers
    /// <summary>
    /// A missing key yields the key itself when echo is on, otherwise an empty string; a null key
    /// makes TryGetValue throw ArgumentNullException.
    /// </summary>
    public string this[string key]
    {
        get
        {
            if (_dictionary.TryGetValue(key, out string? found))
                return found;

            if (_echo)
                return key;

            return String.Empty;
        }
    }

    public string this[string prefix, string key]
    {
        get
        {
            // controllo se il testo da tradurre corrisponde al prefisso da prendere a riferimento
            if (!String.IsNullOrEmpty(prefix) && !key.StartsWith(prefix))
                return key;
            // The full key, prefix included, is looked up, e.g. prefix "msg." with key "msg.title"
            // looks up "msg.title", while key "title" is returned unchanged even with echo off.
            return this[key];
        }
    }
    #endregion
    #region ctor
    public FENLERENTranslator(string fileName)
        : this(fileName, null, false)
    {
    }

    public FENLERENTranslator(string fileName, Encoding encoding)
        : this(fileName, encoding, false)
    {
    }

    public FENLERENTranslator(string fileName, bool echo)
        : this(fileName, null, echo)
    {
    }

    public FENLERENTranslator(string fileName, Encoding encoding, bool echo)
    {
        _echo = echo;
        _dictionary = null;

        // Read errors here are thrown before the try, so they reach the caller directly; with no
        // encoding, ReadAllLines uses UTF-8 and honours a byte order mark.
        string[] lines = null;
        if (encoding != null)
            lines = File.ReadAllLines(fileName, encoding);
        else
            lines = File.ReadAllLines(fileName);

        // Any failure while parsing is rethrown, so the constructor fails and no half-filled
        // translator is returned.
        try
        {
            _dictionary = new Dictionary<string, string>();
            foreach (string rLine in lines)
            {
                string xCurrentLine = rLine.Trim();
                // Lines starting with ';' are comments, and a trimmed line under 3 characters
                // cannot hold a key, '=' and a value.
                if (xCurrentLine.StartsWith(";") || xCurrentLine.Length < 3)
                    continue;

                int xSeparatorIndex = xCurrentLine.IndexOf('=');
                // Only the first '=' splits the line, so a value may contain further '='
                // characters; '=' at position 0 would leave no key.
                if (xSeparatorIndex <= 0)
                    continue;
                // An '=' as the last character leaves no value.
                if (xSeparatorIndex >= (xCurrentLine.Length - 1))
                    continue;

                string xKey = xCurrentLine.Substring(0, xSeparatorIndex);
                string xValue = xCurrentLine.Substring(xSeparatorIndex + 1);
                if (String.IsNullOrEmpty(xKey) || String.IsNullOrEmpty(xValue))
                    continue;

                // Example: "  Title = Hello " trims to "Title = Hello", '=' at 6, key "Title "
                // becomes "Title" and value " Hello" becomes "Hello".
                xKey = xKey.Trim();
                xValue = xValue.Trim();
                if (!String.IsNullOrEmpty(xKey) && !String.IsNullOrEmpty(xValue))
                {
                    // For duplicate keys the first occurrence in the file wins and later ones are
                    // ignored.
                    if (!_dictionary.ContainsKey(xKey))
                        _dictionary.Add(xKey, xValue);
                }
            }
        }
        catch
        {
            _dictionary = null;
            throw;
        }
    }
    #endregion

    #region Private
    /// <summary>
    /// Turns %Name% placeholders into positional format items and formats them. Example: "Hi {x}
    /// %user%" with user="Ann" becomes "Hi {{x}} {0}", which formats to "Hi {x} Ann".
    /// </summary>
    private string FormatArguments(string message, params Argument[] args)
    {
        StringBuilder message_format = new StringBuilder(message);
        object[] data = new object[args.Length];
        // Literal braces are doubled before the placeholders are inserted; done afterwards, the
        // braces of the inserted format items would be doubled too.
        message_format.Replace("{", "{{");
        message_format.Replace("}", "}}");
        for (int i = 0; i < args.Length; i++) {
            // An argument with an empty name still takes a data slot at its index but gets no
            // placeholder; StringBuilder.Replace matches names case-sensitively.
            if (args[i].Name.Length > 0)
                message_format.Replace(String.Format("%{0}%", args[i].Name), args[i].GetFormat(i));

            data[i] = args[i].Data;
            }

        return String.Format(message_format.ToString(), data);
    }
    #endregion

    #region Run
    /// <summary>
    /// Formatting runs only for a non-empty message with at least one argument, so a missing key
    /// with echo off returns an empty string unformatted.
    /// </summary>
    public string Run(string key, params Argument[] args)
    {
        string message = this[key];
        if (!String.IsNullOrEmpty(message) && args != null && args.Length > 0)
            message = FormatArguments(message, args);

        return message;
    }

    public string Run(string prefix, string key, params Argument[] args)
    {
        string message = this[prefix, key];
        if (!String.IsNullOrEmpty(message) && args != null && args.Length > 0)
            message = FormatArguments(message, args);

        return message;
    }

    /// <summary>
    /// The lookup key is prefix plus the current text, and only a non-empty result is applied; with
    /// echo on, a missing key makes the text become prefix plus the old text. Children are handled
    /// depth-first after their parent.
    /// </summary>
    public void Run(string prefix, Control item, bool recurse)
    {
        string xTranslated = "";

        if (!String.IsNullOrEmpty(item.Text))
        {
            xTranslated = this[prefix + item.Text];
            if (!String.IsNullOrEmpty(xTranslated))
                item.Text = xTranslated;
        }

        if (recurse)
        {
            foreach (Control rChild in item.Controls)
                Run(prefix, rChild, true);
        }
    }

    /// <summary>
    /// Only column header texts are translated, not the list items.
    /// </summary>
    public void Run(string prefix, ListView listView)
    {
        string xTranslated = "";

        foreach (ColumnHeader rHeader in listView.Columns)
        {
            if (!String.IsNullOrEmpty(rHeader.Text))
            {
                xTranslated = this[prefix + rHeader.Text];
                if (!String.IsNullOrEmpty(xTranslated))
                    rHeader.Text = xTranslated;
            }
        }
    }

    /// <summary>
    /// Only column header texts are translated, not cell values.
    /// </summary>
    public void Run(string prefix, DataGridView dataGridView)
    {
        string xTranslated = "";

        foreach (DataGridViewColumn rHeader in dataGridView.Columns)
        {
            if (!String.IsNullOrEmpty(rHeader.HeaderText))
            {
                xTranslated = this[prefix + rHeader.HeaderText];
                if (!String.IsNullOrEmpty(xTranslated))
                    rHeader.HeaderText = xTranslated;
            }
        }
    }

    public void Run(string prefix, ToolStrip item)
    {
        foreach (ToolStripItem rChild in item.Items)
            Run(prefix, rChild);
    }

    /// <summary>
    /// The tooltip is looked up only when Text is non-empty, and an empty tooltip looks up the
    /// prefix alone; drop-down children are translated recursively.
    /// </summary>
    private void Run(string prefix, ToolStripItem item)
    {
        string xTranslated = "";

        if (!String.IsNullOrEmpty(item.Text))
        {
            xTranslated = this[prefix + item.Text];
            if (!String.IsNullOrEmpty(xTranslated))
                item.Text = xTranslated;

            xTranslated = this[prefix + item.ToolTipText];
            if (!String.IsNullOrEmpty(xTranslated))
                item.ToolTipText = xTranslated;
        }

        ToolStripDropDownItem parent = item as ToolStripDropDownItem;
        if (parent != null)
        {
            foreach (ToolStripItem rChild in parent.DropDownItems)
                Run(prefix, rChild);
        }
    }
    #endregion

    #region Static Public
    /// <summary>
    /// Removing the key first lets Add replace a translator registered earlier under the same name.
    /// </summary>
    public static void Load(string sourceName, FENLERENTranslator translator)
    {
        if (_languages.ContainsKey(sourceName))
            _languages.Remove(sourceName);
        _languages.Add(sourceName, translator);
    }

    public static void Unload(string sourceName)
    {
        if (_languages.ContainsKey(sourceName))
            _languages.Remove(sourceName);
    }

    /// <summary>
    /// An unregistered source name throws KeyNotFoundException, which the catch turns into an empty
    /// string, as it does for any other exception.
    /// </summary>
    public static string Translate(string sourceName, string key)
    {
        try
        {
            return _languages[sourceName][key];
        }
        catch
        {
            return String.Empty;
        }
    }

    public static string Translate(string sourceName, string prefixToCheck, string key)
    {
        try
        {
            return _languages[sourceName][prefixToCheck, key];
        }
        catch
        {
            return String.Empty;
        }
    }

    public static string Translate(string sourceName, string key, params Argument[] args)
    {
        try
        {
            return _languages[sourceName].Run(key, args);
        }
        catch
        {
            return String.Empty;
        }
    }

    public static string Translate(string sourceName, string prefixToCheck, string key, params Argument[] args)
    {
        try
        {
            return _languages[sourceName].Run(prefixToCheck, key, args);
        }
        catch
        {
            return String.Empty;
        }
    }

    /// <summary>
    /// Errors are swallowed, so a failure midway leaves controls partly translated with no sign to
    /// the caller.
    /// </summary>
    public static void Translate(string sourceName, string prefixToAdd, Control item, bool recurse)
    {
        try
        {
            _languages[sourceName].Run(prefixToAdd, item, recurse);
        }
        catch
        {
        }
    }

    public static void Translate(string sourceName, string prefixToAdd, DataGridView dataGridView)
    {
        try
        {
            _languages[sourceName].Run(prefixToAdd, dataGridView);
        }
        catch
        {
        }
    }

    public static void Translate(string sourceName, string prefixToAdd, ListView listView)
    {
        try
        {
            _languages[sourceName].Run(prefixToAdd, listView);
        }
        catch
        {
        }
    }

    public static void Translate(string sourceName, string prefixToAdd, ToolStrip item)
    {
        try
        {
            _languages[sourceName].Run(prefixToAdd, item);
        }
        catch
        {
        }
    }
    #endregion
}
