/*
 * Turns one frame of the call stack into text like Namespace.Type.Method(Int32, String). The frame
 * is counted from the code that creates it. FENLERENTraceSource and FENLERENException use that
 * text as a source.
 */
using System.Text;
using System.Diagnostics;
using System.Reflection;


namespace DorraLor.Core.Diagnostics
{
	public class FENLERENStackFrame: StackFrame
	{
        /// <summary>
        /// The +1 skips this constructor's own frame, so 0 means the method creating the
        /// FENLERENStackFrame and 1 means its caller.
        /// </summary>
        public FENLERENStackFrame(int skipFrames)
            : base(skipFrames + 1) { }

        public string GetMethodDescription()
        {
            MethodBase m = this.GetMethod();

            StringBuilder tracePoint = new StringBuilder();
            tracePoint.Append(m.DeclaringType.FullName);
            // Constructors get no name part, so a constructor of A.B taking an int reads
            // A.B(Int32) rather than A.B..ctor(Int32).
            if (!m.IsConstructor)
            {
                tracePoint.AppendFormat(".{0}", m.Name);
            }
            tracePoint.Append("(");
            ParameterInfo[] parameters = m.GetParameters();
            for (int x = 0; x < parameters.Length; x++)
            {
                if (x > 0)
                {
                    tracePoint.Append(", ");
                }
                tracePoint.Append(parameters[x].ParameterType.Name);
            }
            tracePoint.Append(")");
            return tracePoint.ToString();
          }
     }
}
