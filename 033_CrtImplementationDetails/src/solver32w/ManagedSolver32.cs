/*
 * Wraps a native solver object kept behind a raw pointer and exposes its operations to managed
 * callers. The constructor allocates a 32-byte block and constructs the solver in it, freeing the
 * block if construction throws. Disposal destroys the solver and frees the block the same way.
 * Strings are copied to unmanaged ANSI buffers for the duration of each native call, and results
 * come back as return values or through ref parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace solver32w
{
    public class ManagedSolver32 : IDisposable
    {
        unsafe private Solver* m_pSolver;
        
        public unsafe ManagedSolver32()
        {
            // When allocation yields null, the constructor stores a null pointer rather than
            // constructing a solver.
            Solver* memory = (Solver*)Module1.@new(32u);
            bool constructed = false;
            Solver* solver;
            try
            {
                solver = memory != null ? Module1.ConstructSolver(memory) : null;
                constructed = true;
            }
            finally
            {
                // Reached with constructed false only when ConstructSolver threw, so the block is
                // freed and the exception keeps propagating.
                if (!constructed)
                {
                    Module1.delete((void*)memory, 32u);
                }
            }
            m_pSolver = solver;
        }


        unsafe private void DisposeManaged()
        {
            if (m_pSolver != null)
            {
                Solver* tmp = m_pSolver;

                Module1.DestroySolver(tmp);
                Module1.delete((void*)tmp, 32u);
                                
                // Clearing the pointer makes a second dispose a no-op instead of destroying the
                // object twice.
                m_pSolver = null;
            }
        }
        
        /// <summary>
        /// Performs the same destroy-then-delete sequence as DisposeManaged.
        /// </summary>
        unsafe private void DisposeUnManaged()
        {
            if (m_pSolver != null)
            {
                Solver* tmp = m_pSolver;

                Module1.DestroySolver(tmp);
                Module1.delete((void*)tmp, 32u);
                
                m_pSolver = null;
            }
        }
         
        unsafe public void SetVariable(string var_name, double var_value)
        {
            // The ANSI copy lives in unmanaged memory owned here and is released right after the
            // native call returns.
            IntPtr ptr = Marshal.StringToHGlobalAnsi(var_name); 
            sbyte* c_var_name = (sbyte*)ptr.ToPointer();
            
            m_pSolver->SetVariable(c_var_name, var_value);
            
            Marshal.FreeHGlobal((IntPtr)c_var_name);
        }

        unsafe public void SetExpression(string expr, int set_upper)
        {
            IntPtr ptr = Marshal.StringToHGlobalAnsi(expr);
            sbyte* c_expr = (sbyte*)ptr.ToPointer();
                        
            m_pSolver->SetExpression(c_expr, set_upper);
            
            Marshal.FreeHGlobal((IntPtr)c_expr);
        }

        unsafe public int SolveExpression()
        {                                    
            return m_pSolver->SolveExpression();
        }

        unsafe public double GetResult()
        {
            return m_pSolver->GetResult();            
        }

        unsafe public int GetVarNumber()
        {
            return m_pSolver->GetVarNumber();            
        }

        /// <summary>
        /// Name and value of the variable at index (order of definition); both stay as they are
        /// when the index is out of range.
        /// </summary>
        unsafe public void GetVariable(int index, ref string var_name, ref double var_value)
        {
            string name;
            double value;
            if (m_pSolver->GetVariable(index, out name, out value))
            {
                var_name = name;
                var_value = value;
            }
        }

        /// <summary>
        /// Returns 1 and the value when the variable is defined, else 0.
        /// </summary>
        unsafe public int GetVariable(string var_name, ref double var_value)
        {
            double value;
            if (!m_pSolver->GetVariable(var_name, out value))
            {
                return 0;
            }
            var_value = value;
            return 1;
        }
            

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // True when reached through the public Dispose; false selects DisposeUnManaged, though
            // both release the native object in the same way.
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeUnManaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime not to run a finalizer for this object after explicit disposal.
            GC.SuppressFinalize(this);   
        }
    } 
}
