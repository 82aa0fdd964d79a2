/*
 * Declares the P/Invoke entry points of FppDAL.dll: opening and closing a database by connection
 * string, and reading machine types, machine details, profile series and profile codes. Most reads
 * come in _first/_next pairs. The _first call starts an enumeration, and each _next call carries
 * on from state kept inside the DLL, so a _next call is only meaningful after its matching _first.
 */
namespace FppUI_cs
{
    using System.Runtime.InteropServices;

    public class Database
    {
        /// <summary>
        /// Marshalled by value with ANSI strings. Each ByValTStr field is a fixed 50-character
        /// buffer inside the struct, terminating null included, so longer text is cut to fit.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
        public struct TIPOLAV
	    {
		    public int	tipoLav;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=50)]
		    public string	descrTipo;
		    public int	codLav;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
		    public string	descr;
		    public int	telAnta;
		    public int	mano;
		    public int	apertura;
	    } ;

        const string FppDAL = "FppDAL.dll";

        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalOpenDatabase")]
        public static extern int dalOpenDatabase(string sConnStr);
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalCloseDatabase")]
        public static extern int dalCloseDatabase();
        /// <summary>
        /// lavDescr comes with no size argument, so the caller must give the StringBuilder enough
        /// capacity for whatever the DLL writes.
        /// </summary>
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalGetMachTypeAll_first")]
        public static extern int dalGetMachTypeAll_first(ref int lavType, System.Text.StringBuilder lavDescr);
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalGetMachTypeAll_next")]
        public static extern int dalGetMachTypeAll_next(ref int lavType, System.Text.StringBuilder lavDescr);
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalGetMachInfoByCode")]
        public static extern int dalGetMachInfoByCode(int ldtCode, ref TIPOLAV lavInfo);
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalGetMachInfoByType_first")]
        public static extern int dalGetMachInfoByType_first(int tipoLav, ref TIPOLAV lavInfo);
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalGetMachInfoByType_next")]
        public static extern int dalGetMachInfoByType_next(ref TIPOLAV lavInfo);
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalGet_serie_prof_first")]
        public static extern int dalGet_serie_prof_first(System.Text.StringBuilder serie, int serie_size);
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalGet_serie_prof_next")]
        public static extern int dalGet_serie_prof_next(System.Text.StringBuilder serie, int serie_size, int brkFlag);
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalGet_code_prof_first")]
        public static extern int dalGet_code_prof_first(string serie, System.Text.StringBuilder code, int code_size, System.Text.StringBuilder descr, int descr_size);
        [DllImport(FppDAL, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "dalGet_code_prof_next")]
        public static extern int dalGet_code_prof_next(System.Text.StringBuilder code, int code_size, System.Text.StringBuilder descr, int descr_size, int brkFlag);

    }
}
