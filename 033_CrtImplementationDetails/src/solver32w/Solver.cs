/*
 * Evaluates text expressions against named variables for callers that keep a Solver in unmanaged
 * memory. Module1 allocates the block, and ConstructSolver gives it a new handle that keys its
 * state in a shared static dictionary. SetVariable and SetExpression fill that state, and
 * SolveExpression runs a recursive-descent Parser over the stored expression and the live
 * variables. The result is stored only when it is finite. Every call on a block needs Construct
 * first and fails once Destroy has removed the state, so DestroySolver must come before delete
 * frees the memory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace solver32w
{
    /// <summary>
    /// The expression solver that ManagedSolver32 wraps: a 32-byte block in unmanaged memory that
    /// holds the handle of its state (variables in order of definition, the current expression and
    /// the last result). Expressions are arithmetic (+ - * / ^, parentheses, unary sign), comparisons
    /// (= == &lt;&gt; != &lt; &gt; &lt;= &gt;=, true = 1), AND / OR / NOT, the functions SIN, COS, TAN, ASIN, ACOS,
    /// ATAN (ATN), SQRT (SQR), ABS, INT, ROUND, LOG, EXP, MIN, MAX, and the constant PI. Names are
    /// letters, digits and '_' (first a letter or '_'), compared without regard to case.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct Solver
    {
        /// <summary>
        /// The only data the solver reads from its unmanaged block: the key of its state in states,
        /// set to 0 by Destroy.
        /// </summary>
        private int handle;

        /// <summary>
        /// Shared by every Solver; every read and write of the dictionary happens under a lock on
        /// it, but that lock does not cover the SolverState it hands out.
        /// </summary>
        private static readonly Dictionary<int, SolverState> states = new Dictionary<int, SolverState>();
        /// <summary>
        /// Pre-incremented from 0, so handles start at 1 and 0 is never stored as a key.
        /// </summary>
        private static int lastHandle;

        private sealed class SolverState
        {
            /// <summary>
            /// Names keeps first-definition order with one entry per name; Values uses a
            /// case-insensitive key, so x and X are one variable and Names keeps the first
            /// spelling.
            /// </summary>
            public readonly List<string> Names = new List<string>();
            public readonly Dictionary<string, double> Values = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            public string Expression = string.Empty;
            public double Result;
        }

        private SolverState State
        {
            // The dictionary indexer throws KeyNotFoundException after Destroy, because handle 0
            // never has a stored state.
            get { lock (states) { return states[handle]; } }
        }

        internal void Construct()
        {
            lock (states)
            {
                // The first solver built gets handle 1 and the next gets 2; handles are not reused
                // after Destroy.
                handle = ++lastHandle;
                states[handle] = new SolverState();
            }
        }

        internal void Destroy()
        {
            lock (states) { states.Remove(handle); }
            handle = 0;
        }

        public unsafe void SetVariable(sbyte* name, double value)
        {
            // Reads up to the first zero byte; trimming makes ' x ' and 'x' name the same
            // variable.
            string key = new string(name).Trim();
            SolverState s = State;
            // Only a new name is appended, so redefining x keeps its index and the count, while
            // the value is overwritten either way.
            if (!s.Values.ContainsKey(key))
            {
                s.Names.Add(key);
            }
            s.Values[key] = value;
        }

        public unsafe void SetExpression(sbyte* expr, int set_upper)
        {
            string text = new string(expr);
            // Names, words and functions are matched without regard to case anyway, so
            // upper-casing changes only the stored text.
            State.Expression = set_upper != 0 ? text.ToUpperInvariant() : text;
        }

        /// <summary>1 when the expression was solved, 0 when it has a syntax error or an unknown name.</summary>
        public int SolveExpression()
        {
            SolverState s = State;
            try
            {
                // A new Parser is built on each call over the live Values, so variables set after
                // SetExpression are used.
                Parser p = new Parser(s.Expression, s.Values);
                double r = p.Parse();
                // ASIN(2) or SQRT(-1) gives NaN and EXP(1000) gives infinity; these report 0 and
                // leave the previous Result unchanged.
                if (double.IsNaN(r) || double.IsInfinity(r))
                {
                    return 0;
                }
                s.Result = r;
                return 1;
            }
            catch (FormatException)
            {
                // Syntax errors, unknown names or functions, a malformed number such as 1.2.3 and
                // division by zero all arrive here; Result keeps its prior value.
                return 0;
            }
        }

        public double GetResult()
        {
            return State.Result;
        }

        public int GetVarNumber()
        {
            return State.Names.Count;
        }

        public bool GetVariable(int index, out string name, out double value)
        {
            SolverState s = State;
            name = null;
            value = 0d;
            // Valid indexes run from 0 to GetVarNumber()-1, in definition order; outside that the
            // outputs stay null and 0.
            if (index < 0 || index >= s.Names.Count)
            {
                return false;
            }
            name = s.Names[index];
            // SetVariable always adds to Names and Values together, so every listed name has a
            // value.
            value = s.Values[name];
            return true;
        }

        public bool GetVariable(string name, out double value)
        {
            // Trimmed like SetVariable's key and matched without regard to case.
            return State.Values.TryGetValue(name.Trim(), out value);
        }

        /// <summary>Recursive-descent evaluator; every error is a FormatException.</summary>
        private sealed class Parser
        {
            private readonly string text;
            private readonly Dictionary<string, double> vars;
            /// <summary>
            /// Index of the next unread character; each grammar level advances it past what it
            /// consumed and leaves it at the first token it cannot use.
            /// </summary>
            private int pos;

            public Parser(string text, Dictionary<string, double> vars)
            {
                this.text = text ?? string.Empty;
                this.vars = vars;
            }

            /// <summary>
            /// Or is the lowest-precedence level; only blanks may follow it, so '1 2' fails at the
            /// 2.
            /// </summary>
            public double Parse()
            {
                double v = Or();
                Skip();
                if (pos < text.Length)
                {
                    throw new FormatException("Unexpected '" + text[pos] + "'");
                }
                return v;
            }

            private void Skip()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
            }

            private bool Take(string token)
            {
                Skip();
                // Case-insensitive, so 'and' matches AND; a token running past the end of the text
                // does not match.
                if (string.Compare(text, pos, token, 0, token.Length, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    return false;
                }
                // A word operator must not run into a following name.
                if (char.IsLetter(token[0]) && pos + token.Length < text.Length && IsNameChar(text[pos + token.Length]))
                {
                    return false;
                }
                pos += token.Length;
                return true;
            }

            private static bool IsNameChar(char c)
            {
                return char.IsLetterOrDigit(c) || c == '_';
            }

            private double Or()
            {
                double v = And();
                // Both sides are always evaluated and the result is 0 or 1, e.g. 2 OR 0 gives 1.
                while (Take("OR") || Take("||"))
                {
                    double r = And();
                    v = (v != 0 || r != 0) ? 1 : 0;
                }
                return v;
            }

            private double And()
            {
                double v = Compare();
                while (Take("AND") || Take("&&"))
                {
                    double r = Compare();
                    v = (v != 0 && r != 0) ? 1 : 0;
                }
                return v;
            }

            private double Compare()
            {
                double v = Sum();
                while (true)
                {
                    // Longer tokens are tried first so '<=' is not read as '<' then '=', and '=='
                    // not as '='. Comparisons chain left to right: 3<2<1 is (3<2)<1, i.e. 0<1,
                    // giving 1.
                    if (Take("<=")) v = v <= Sum() ? 1 : 0;
                    else if (Take(">=")) v = v >= Sum() ? 1 : 0;
                    else if (Take("<>") || Take("!=")) v = v != Sum() ? 1 : 0;
                    else if (Take("==") || Take("=")) v = v == Sum() ? 1 : 0;
                    else if (Take("<")) v = v < Sum() ? 1 : 0;
                    else if (Take(">")) v = v > Sum() ? 1 : 0;
                    else return v;
                }
            }

            private double Sum()
            {
                double v = Product();
                while (true)
                {
                    // Left-associative: 8-3-2 is (8-3)-2 = 3.
                    if (Take("+")) v += Product();
                    else if (Take("-")) v -= Product();
                    else return v;
                }
            }

            private double Product()
            {
                double v = Unary();
                while (true)
                {
                    if (Take("*")) v *= Unary();
                    else if (Take("/"))
                    {
                        double d = Unary();
                        // Checked here so that 1/0 becomes a FormatException instead of an
                        // infinity.
                        if (d == 0) throw new FormatException("Division by zero");
                        v /= d;
                    }
                    else return v;
                }
            }

            private double Unary()
            {
                // Sign binds looser than ^: in -2^2 the minus is read first and Power gives 4, so
                // the result is -4.
                if (Take("-")) return -Unary();
                if (Take("+")) return Unary();
                // NOT maps 0 to 1 and any other value to 0.
                if (Take("NOT") || Take("!")) return Unary() == 0 ? 1 : 0;
                return Power();
            }

            private double Power()
            {
                double v = Primary();
                if (Take("^"))
                {
                    // The exponent is parsed as a Unary, so 2^-1 is 0.5 and 2^3^2 is 2^(3^2) =
                    // 512.
                    v = Math.Pow(v, Unary());
                }
                return v;
            }

            private double Primary()
            {
                Skip();
                if (pos >= text.Length) throw new FormatException("Missing operand");
                char c = text[pos];
                // c was read before Take moves pos, so the digit and name checks below still see
                // the first character.
                if (Take("("))
                {
                    double v = Or();
                    if (!Take(")")) throw new FormatException("Missing ')'");
                    return v;
                }
                if (char.IsDigit(c) || c == '.')
                {
                    int start = pos;
                    while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
                    // An exponent is kept only when a digit follows the E and its optional sign;
                    // in '2E' or '2E+' pos returns to the E, so the number is 2 and the E is left
                    // for the caller.
                    if (pos < text.Length && (text[pos] == 'E' || text[pos] == 'e'))
                    {
                        int save = pos++;
                        if (pos < text.Length && (text[pos] == '+' || text[pos] == '-')) pos++;
                        if (pos < text.Length && char.IsDigit(text[pos])) { while (pos < text.Length && char.IsDigit(text[pos])) pos++; }
                        else pos = save;
                    }
                    return double.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture);
                }
                if (char.IsLetter(c) || c == '_')
                {
                    int start = pos;
                    while (pos < text.Length && IsNameChar(text[pos])) pos++;
                    string name = text.Substring(start, pos - start);
                    // A name directly followed by '(' is a call; '()' gives an empty argument
                    // list.
                    if (Take("("))
                    {
                        List<double> args = new List<double>();
                        if (!Take(")"))
                        {
                            do { args.Add(Or()); } while (Take(","));
                            if (!Take(")")) throw new FormatException("Missing ')'");
                        }
                        return Call(name.ToUpperInvariant(), args);
                    }
                    double value;
                    // Variables are looked up first, so a variable named PI hides the constant.
                    if (vars.TryGetValue(name, out value)) return value;
                    if (string.Equals(name, "PI", StringComparison.OrdinalIgnoreCase)) return Math.PI;
                    throw new FormatException("Unknown name " + name);
                }
                throw new FormatException("Unexpected '" + c + "'");
            }

            private static double Call(string name, List<double> a)
            {
                // The key is the bare name for one argument, else name/count: MAX(1,2) looks up
                // MAX/2, while MAX(1) or SIN() match nothing and throw.
                switch (a.Count == 1 ? name : name + "/" + a.Count)
                {
                    case "SIN": return Math.Sin(a[0]);
                    case "COS": return Math.Cos(a[0]);
                    case "TAN": return Math.Tan(a[0]);
                    case "ASIN": return Math.Asin(a[0]);
                    case "ACOS": return Math.Acos(a[0]);
                    case "ATAN":
                    case "ATN": return Math.Atan(a[0]);
                    case "ATAN2/2": return Math.Atan2(a[0], a[1]);
                    case "SQRT":
                    case "SQR": return Math.Sqrt(a[0]);
                    case "ABS": return Math.Abs(a[0]);
                    // Floors toward negative infinity: INT(-1.5) is -2.
                    case "INT": return Math.Floor(a[0]);
                    // Halves round away from zero: ROUND(2.5) is 3 and ROUND(-2.5) is -3.
                    case "ROUND": return Math.Round(a[0], MidpointRounding.AwayFromZero);
                    case "LOG": return Math.Log(a[0]);
                    case "EXP": return Math.Exp(a[0]);
                    case "MIN/2": return Math.Min(a[0], a[1]);
                    case "MAX/2": return Math.Max(a[0], a[1]);
                }
                throw new FormatException("Unknown function " + name);
            }
        }
    }
}

/// <summary>
/// The native entry points that ManagedSolver32 and std.exception_ptr call: allocation in
/// unmanaged memory and the construction and destruction of a Solver in it.
/// </summary>
internal static unsafe class Module1
{
    public static void* @new(uint size)
    {
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    public static void delete(void* memory, uint size)
    {
        // The Solver in the block must be destroyed first, or its state stays in the shared
        // dictionary.
        Marshal.FreeHGlobal((IntPtr)memory);
    }

    public static solver32w.Solver* ConstructSolver(solver32w.Solver* memory)
    {
        // Gives the block a fresh handle and returns the same pointer.
        memory->Construct();
        return memory;
    }

    public static void DestroySolver(solver32w.Solver* solver)
    {
        solver->Destroy();
    }

    /// <summary>
    /// Copies exactly 8 bytes from source to destination.
    /// </summary>
    public static void __ExceptionPtrCopy(void* destination, void* source)
    {
        *(long*)destination = *(long*)source;
    }

    /// <summary>
    /// Zeroes the same 8 bytes that __ExceptionPtrCopy copies.
    /// </summary>
    public static void __ExceptionPtrDestroy(void* target)
    {
        *(long*)target = 0;
    }
}
