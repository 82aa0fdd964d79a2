// Stand-in for the STEP (ISO 10303-21) physical file reader and writer inside Xbim.IO: the values of
// an entity's attributes as the file holds them, the parser of the DATA section and the writer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Xbim.IO.Step21
{
    /// <summary>Reference to another entity instance (#label).</summary>
    public sealed class StepRef
    {
        public StepRef(int label) { Label = label; }
        public int Label { get; private set; }
    }

    /// <summary>Enumeration value (.NAME.), booleans and logicals included.</summary>
    public sealed class StepEnum
    {
        public StepEnum(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>Typed value of a select (IFCTEXT('x'), IFCRATIOMEASURE(0.3048)...).</summary>
    public sealed class StepTyped
    {
        public StepTyped(string type, object value) { Type = type; Value = value; }
        public string Type { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>Derived attribute (*).</summary>
    public sealed class StepDerived
    {
        public static readonly StepDerived Instance = new StepDerived();
        private StepDerived() { }
    }

    /// <summary>Text kept as the file wrote it (binary values, complex instances).</summary>
    public sealed class StepRaw
    {
        public StepRaw(string text) { Text = text; }
        public string Text { get; private set; }
    }

    public sealed class StepInstance
    {
        public int Label;
        public string Type;
        public List<object> Args;
        /// <summary>Set for a complex instance, which is kept as written.</summary>
        public string RawBody;
    }

    public static class StepParser
    {
        /// <summary>
        /// Splits a physical file into its header text and its data instances.
        /// </summary>
        public static List<StepInstance> Parse(string text, out string header)
        {
            header = null;
            int h = IndexOfKeyword(text, "HEADER;", 0);
            int d = IndexOfKeyword(text, "DATA;", 0);
            if (d < 0)
                throw new FormatException("STEP file without DATA section");
            if (h >= 0 && h < d)
            {
                int hEnd = IndexOfKeyword(text, "ENDSEC;", h);
                if (hEnd > h && hEnd < d)
                    header = text.Substring(h + 7, hEnd - h - 7).Trim();
            }
            var list = new List<StepInstance>();
            int pos = d + 5;
            while (true)
            {
                SkipBlank(text, ref pos);
                if (pos >= text.Length || string.CompareOrdinal(text, pos, "ENDSEC;", 0, 7) == 0)
                    break;
                if (text[pos] != '#')
                    throw new FormatException("Instance expected at " + pos);
                pos++;
                int label = (int)ReadInteger(text, ref pos);
                SkipBlank(text, ref pos);
                Expect(text, ref pos, '=');
                SkipBlank(text, ref pos);
                var inst = new StepInstance { Label = label };
                if (text[pos] == '(')
                {
                    int start = pos;
                    SkipBalanced(text, ref pos);
                    inst.RawBody = text.Substring(start, pos - start);
                    inst.Type = string.Empty;
                }
                else
                {
                    inst.Type = ReadKeyword(text, ref pos).ToUpperInvariant();
                    SkipBlank(text, ref pos);
                    inst.Args = (List<object>)ReadList(text, ref pos);
                }
                SkipBlank(text, ref pos);
                Expect(text, ref pos, ';');
                list.Add(inst);
            }
            return list;
        }

        private static int IndexOfKeyword(string text, string word, int from)
        {
            // Keywords are looked for outside strings and comments.
            int pos = from;
            while (pos < text.Length)
            {
                char c = text[pos];
                if (c == '\'')
                {
                    pos++;
                    while (pos < text.Length)
                    {
                        if (text[pos] == '\'')
                        {
                            if (pos + 1 < text.Length && text[pos + 1] == '\'') { pos += 2; continue; }
                            break;
                        }
                        pos++;
                    }
                    pos++;
                    continue;
                }
                if (c == '/' && pos + 1 < text.Length && text[pos + 1] == '*')
                {
                    int e = text.IndexOf("*/", pos + 2, StringComparison.Ordinal);
                    pos = e < 0 ? text.Length : e + 2;
                    continue;
                }
                if (string.CompareOrdinal(text, pos, word, 0, word.Length) == 0)
                    return pos;
                pos++;
            }
            return -1;
        }

        private static void SkipBlank(string text, ref int pos)
        {
            while (pos < text.Length)
            {
                if (char.IsWhiteSpace(text[pos])) { pos++; continue; }
                if (text[pos] == '/' && pos + 1 < text.Length && text[pos + 1] == '*')
                {
                    int e = text.IndexOf("*/", pos + 2, StringComparison.Ordinal);
                    pos = e < 0 ? text.Length : e + 2;
                    continue;
                }
                break;
            }
        }

        private static void Expect(string text, ref int pos, char c)
        {
            if (pos >= text.Length || text[pos] != c)
                throw new FormatException("'" + c + "' expected at " + pos);
            pos++;
        }

        private static void SkipBalanced(string text, ref int pos)
        {
            int depth = 0;
            while (pos < text.Length)
            {
                char c = text[pos];
                if (c == '\'')
                {
                    ReadString(text, ref pos);
                    continue;
                }
                if (c == '(') depth++;
                else if (c == ')') { depth--; if (depth == 0) { pos++; return; } }
                pos++;
            }
        }

        private static long ReadInteger(string text, ref int pos)
        {
            int start = pos;
            while (pos < text.Length && char.IsDigit(text[pos])) pos++;
            return long.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture);
        }

        private static string ReadKeyword(string text, ref int pos)
        {
            int start = pos;
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '!')) pos++;
            return text.Substring(start, pos - start);
        }

        private static object ReadList(string text, ref int pos)
        {
            Expect(text, ref pos, '(');
            var list = new List<object>();
            SkipBlank(text, ref pos);
            if (text[pos] == ')') { pos++; return list; }
            while (true)
            {
                SkipBlank(text, ref pos);
                list.Add(ReadValue(text, ref pos));
                SkipBlank(text, ref pos);
                if (text[pos] == ',') { pos++; continue; }
                Expect(text, ref pos, ')');
                return list;
            }
        }

        private static object ReadValue(string text, ref int pos)
        {
            char c = text[pos];
            switch (c)
            {
                case '$': pos++; return null;
                case '*': pos++; return StepDerived.Instance;
                case '#': pos++; return new StepRef((int)ReadInteger(text, ref pos));
                case '\'': return ReadString(text, ref pos);
                case '(': return ReadList(text, ref pos);
                case '"':
                    {
                        int e = text.IndexOf('"', pos + 1);
                        string raw = text.Substring(pos, e - pos + 1);
                        pos = e + 1;
                        return new StepRaw(raw);
                    }
                case '.':
                    {
                        int e = text.IndexOf('.', pos + 1);
                        string name = text.Substring(pos + 1, e - pos - 1);
                        pos = e + 1;
                        return new StepEnum(name);
                    }
            }
            if (c == '-' || c == '+' || char.IsDigit(c))
                return ReadNumber(text, ref pos);
            string type = ReadKeyword(text, ref pos).ToUpperInvariant();
            SkipBlank(text, ref pos);
            Expect(text, ref pos, '(');
            SkipBlank(text, ref pos);
            object v = ReadValue(text, ref pos);
            SkipBlank(text, ref pos);
            Expect(text, ref pos, ')');
            return new StepTyped(type, v);
        }

        private static object ReadNumber(string text, ref int pos)
        {
            int start = pos;
            if (text[pos] == '-' || text[pos] == '+') pos++;
            bool real = false;
            while (pos < text.Length)
            {
                char c = text[pos];
                if (char.IsDigit(c)) { pos++; continue; }
                if (c == '.' || c == 'E' || c == 'e') { real = true; pos++; continue; }
                if ((c == '-' || c == '+') && (text[pos - 1] == 'E' || text[pos - 1] == 'e')) { pos++; continue; }
                break;
            }
            string s = text.Substring(start, pos - start);
            if (real)
                return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
            return long.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        private static string ReadString(string text, ref int pos)
        {
            pos++;
            var sb = new StringBuilder();
            while (pos < text.Length)
            {
                char c = text[pos];
                if (c == '\'')
                {
                    if (pos + 1 < text.Length && text[pos + 1] == '\'') { sb.Append('\''); pos += 2; continue; }
                    pos++;
                    break;
                }
                if (c == '\\')
                {
                    if (string.CompareOrdinal(text, pos, "\\\\", 0, 2) == 0) { sb.Append('\\'); pos += 2; continue; }
                    if (string.CompareOrdinal(text, pos, "\\X2\\", 0, 4) == 0)
                    {
                        pos += 4;
                        while (string.CompareOrdinal(text, pos, "\\X0\\", 0, 4) != 0)
                        {
                            sb.Append((char)Convert.ToInt32(text.Substring(pos, 4), 16));
                            pos += 4;
                        }
                        pos += 4;
                        continue;
                    }
                    if (string.CompareOrdinal(text, pos, "\\X\\", 0, 3) == 0)
                    {
                        sb.Append((char)Convert.ToInt32(text.Substring(pos + 3, 2), 16));
                        pos += 5;
                        continue;
                    }
                    if (string.CompareOrdinal(text, pos, "\\S\\", 0, 3) == 0)
                    {
                        sb.Append((char)(text[pos + 3] + 128));
                        pos += 4;
                        continue;
                    }
                    if (pos + 3 < text.Length && text[pos + 1] == 'P' && text[pos + 3] == '\\')
                    {
                        pos += 4;
                        continue;
                    }
                }
                sb.Append(c);
                pos++;
            }
            return sb.ToString();
        }
    }

    public static class StepWriter
    {
        public const string DefaultHeader =
            "FILE_DESCRIPTION(('ViewDefinition [CoordinationView]'),'2;1');\r\n" +
            "FILE_NAME('','',(''),(''),'','','');\r\n" +
            "FILE_SCHEMA(('IFC2X3'));";

        public static string Write(string header, IEnumerable<StepInstance> instances)
        {
            var sb = new StringBuilder();
            sb.Append("ISO-10303-21;\r\nHEADER;\r\n");
            sb.Append(string.IsNullOrEmpty(header) ? DefaultHeader : header);
            sb.Append("\r\nENDSEC;\r\n\r\nDATA;\r\n");
            foreach (var inst in instances)
            {
                sb.Append('#').Append(inst.Label.ToString(CultureInfo.InvariantCulture)).Append('=');
                if (inst.RawBody != null)
                    sb.Append(inst.RawBody);
                else
                {
                    sb.Append(inst.Type);
                    WriteValue(sb, inst.Args);
                }
                sb.Append(";\r\n");
            }
            sb.Append("ENDSEC;\r\n\r\nEND-ISO-10303-21;\r\n");
            return sb.ToString();
        }

        public static void WriteValue(StringBuilder sb, object v)
        {
            if (v == null) { sb.Append('$'); return; }
            if (v is StepDerived) { sb.Append('*'); return; }
            if (v is StepRef) { sb.Append('#').Append(((StepRef)v).Label.ToString(CultureInfo.InvariantCulture)); return; }
            if (v is StepEnum) { sb.Append('.').Append(((StepEnum)v).Name).Append('.'); return; }
            if (v is StepRaw) { sb.Append(((StepRaw)v).Text); return; }
            if (v is StepTyped)
            {
                var t = (StepTyped)v;
                sb.Append(t.Type).Append('(');
                WriteValue(sb, t.Value);
                sb.Append(')');
                return;
            }
            if (v is string) { WriteString(sb, (string)v); return; }
            if (v is double) { sb.Append(FormatReal((double)v)); return; }
            if (v is long || v is int) { sb.Append(Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture)); return; }
            if (v is bool) { sb.Append((bool)v ? ".T." : ".F."); return; }
            var list = v as System.Collections.IEnumerable;
            if (list != null)
            {
                sb.Append('(');
                bool first = true;
                foreach (var item in list)
                {
                    if (!first) sb.Append(',');
                    WriteValue(sb, item);
                    first = false;
                }
                sb.Append(')');
                return;
            }
            throw new ArgumentException("Value not writable in STEP: " + v.GetType().Name);
        }

        public static string FormatReal(double d)
        {
            string s = d.ToString("R", CultureInfo.InvariantCulture);
            int e = s.IndexOfAny(new[] { 'E', 'e' });
            if (s.IndexOf('.') < 0)
                s = e < 0 ? s + "." : s.Substring(0, e) + "." + s.Substring(e);
            return s;
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('\'');
            foreach (char c in s)
            {
                if (c == '\'') sb.Append("''");
                else if (c == '\\') sb.Append("\\\\");
                else if (c < 32 || c > 126) sb.Append("\\X2\\").Append(((int)c).ToString("X4")).Append("\\X0\\");
                else sb.Append(c);
            }
            sb.Append('\'');
        }
    }
}
