using System;
using System.Diagnostics;
using System.Reflection;

namespace DorraLor.Core.Diagnostics
{

    /// <summary>
    /// A stack frame that can describe its method in the same shape that exception call stacks use.
    /// </summary>
    public class FENLERENStackFrame : StackFrame
    {

        /// <summary>
        /// One extra frame is skipped so that skipFrames counts from the caller of this
        /// constructor, not from the constructor itself; 0 means the method that created the frame.
        /// </summary>
        public FENLERENStackFrame(int skipFrames) : base(skipFrames + 1)
        {
        }

        /// <summary>
        /// Restituisce la descrizione complete del metodo.
        /// Questa è la stesso metodo utilizzato per evidenziare
        /// il campo Source e Callstack degli oggetti Exception
        /// </summary>
        /// <remarks></remarks>
        public string GetMethodDescription()
        {
            MethodBase mthb = this.GetMethod();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // DeclaringType is used directly, so a method with no declaring type would throw here.
            sb.Append(mthb.DeclaringType.FullName);
            // Constructors show only the type name, for example "Ns.Type(Int32)" as against
            // "Ns.Type.Run(String, Int32)".
            if (!mthb.IsConstructor)
                sb.AppendFormat(".{0}", mthb.Name);
            sb.Append("(");

            ParameterInfo[] pi = mthb.GetParameters();
            for (int pCount = 0; pCount < pi.Length; pCount++)
            {
                if (pCount > 0)
                    sb.Append(", ");
                // Only the short type names are used, not namespaces or parameter names.
                sb.Append(pi[pCount].ParameterType.Name);
            }
            sb.Append(")");

            return sb.ToString();
        }

    }

}
