using System;
using System.Runtime.InteropServices;

namespace FppArchivi.Model.FppExport
{
    /// <summary>
    /// Thin kernel32 wrappers. LoadLibrary returns IntPtr.Zero on failure, and a failed
    /// GetProcAddress also returns zero, so callers must check both before using the result.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// LoadLibrary metodo wrapper per caricare librerie DLL non gestite.
        /// DLLimport : "kernel32.dll"
        /// EntryPoint: "LoadLibrary"
        /// </summary>
        /// <param name="dllToLoad">Nome da dare alla dll da importare</param>
        /// <returns>un valore di tipo IntPtr, se il valore è 0 allora il caricamento della libreria non è riuscito</returns>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// GetProcAddress Permette di gestire funzioni in dll non gestite, recuperando un puntatore alla funzione richiesta.
        /// Dll nativa è kernel32.dll
        /// </summary>
        /// <param name="hModule">Houndle della libreria utilizzata PInvoke LoadLibvraryA(Win32)</param>
        /// <param name="procedureName">Nome della funzione da caricare</param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        /// <summary>
        /// FreeLibrary wrapper per liberare la libreria dalla memoria.
        /// </summary>
        /// <param name="hModule">Hundle della liberia da liberare</param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
