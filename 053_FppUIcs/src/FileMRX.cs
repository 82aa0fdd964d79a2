/*
 * Declares the P/Invoke entry points of FppPVC.dll that list machines, report the machines root
 * path and the DXF path, keep the present machine and serie, and read or edit MRX files. Text
 * comes back through StringBuilder arguments that have no length argument, so each builder must
 * already have enough capacity when the call is made. Readers come in _First/_Next pairs and
 * writers in _First/_Next/_Last runs. The later calls in each run take no file or handle, so they
 * rely on state the DLL keeps from the call before. The MRX_Edit_ calls likewise take no file, so
 * they act on whatever file MRX_Edit_Open opened.
 */
namespace FppUI_cs
{
    using System.Runtime.InteropServices;

    public class FileMRX
    {   
        const string FppPVC = "FppPVC.dll";

        /// <summary>
        /// Starts the enumeration that MRX_GetOperation_next continues. PieceLen and GuidePos
        /// travel as doubles and ReverseMachining as an int. OperationStart is passed by reference
        /// so the DLL can update the caller's variable.
        /// </summary>
        [DllImport(FppPVC, CharSet=CharSet.Ansi, ExactSpelling=false, EntryPoint="MRX_GetOperation_first")]
        public static extern int MRX_GetOperation_first(
            string Machine, 
            string Serie, 
            string FilenameMRX, 
            double PieceLen, 
            double GuidePos, 
            int ReverseMachining,
            ref int OperationStart,
            System.Text.StringBuilder OperationName_256,
            System.Text.StringBuilder OperationDescr_256,
            System.Text.StringBuilder ParameterName_256,
            System.Text.StringBuilder ParameterValue_256
            );

        /// <summary>
        /// Takes none of the file arguments, so it continues from where the last _first or _next
        /// call stopped. Pass the same OperationStart variable that the previous call updated.
        /// </summary>
        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_GetOperation_next")]
        public static extern int MRX_GetOperation_next(
            ref int OperationStart,
            System.Text.StringBuilder OperationName_256,
            System.Text.StringBuilder OperationDescr_256,
            System.Text.StringBuilder ParameterName_256,
            System.Text.StringBuilder ParameterValue_256
            );

        [DllImport(FppPVC, CharSet=CharSet.Ansi, ExactSpelling=false, EntryPoint="Conf_CheckConfiguratore")]
        public static extern int Conf_CheckConfiguratore();

        /// <summary>
        /// Both machine-list calls write into a single builder, so the whole list arrives as one
        /// string, and the DLL decides how its entries are separated.
        /// </summary>
        [DllImport(FppPVC, CharSet=CharSet.Ansi, ExactSpelling=false, EntryPoint="Conf_GetMachinesList")]
        public static extern void Conf_GetMachinesList(
            System.Text.StringBuilder MachinesList_2048
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "PVC_GetMachinesList")]
        public static extern void PVC_GetMachinesList(
            System.Text.StringBuilder MachinesList_2048
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "PVC_GetMachinesRootPath")]
        public static extern void PVC_GetMachinesRootPath(
            System.Text.StringBuilder MachinesRootPath_256
            );

        /// <summary>
        /// Get and Set pairs for the present machine and serie: the setters take plain strings,
        /// while the getters fill a builder that the caller allocates.
        /// </summary>
        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_GetPresentMachine")]
        public static extern void MRX_GetPresentMachine(
            System.Text.StringBuilder PresentMachine_256
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_SetPresentMachine")]
        public static extern void MRX_SetPresentMachine(
            string PresentMachine
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_GetPresentSerie")]
        public static extern void MRX_GetPresentSerie(
            System.Text.StringBuilder PresentSerie_256
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_SetPresentSerie")]
        public static extern void MRX_SetPresentSerie(
            string PresentSerie 
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "DXF_GetDXFPath")]
        public static extern void DXF_GetDXFPath(
            System.Text.StringBuilder DXFPath_256
            );

        /// <summary>
        /// Begins an edit session. MRX_Edit_Write and MRX_Edit_Close take no arguments, so they
        /// work on the file opened here.
        /// </summary>
        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_Open")]
        public static extern int MRX_Edit_Open (
            string Machine,
            string Serie,
            string FilenameMRX
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_Close")]
        public static extern void MRX_Edit_Close();

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_Write")]
        public static extern int MRX_Edit_Write();

        /// <summary>
        /// The four ints are output values written back through ref, and Description is written
        /// into the builder.
        /// </summary>
        [DllImport(FppPVC, CharSet=CharSet.Ansi, ExactSpelling=false, EntryPoint="MRX_Edit_GetMachiningInfo")]
        public static extern int MRX_Edit_GetMachiningInfo(
            System.Text.StringBuilder Description_256,
            ref int MrxNeedQuote,
            ref int MrxType,
            ref int MrxCode,
            ref int MrxSymmetry
            );


        /// <summary>
        /// Mirror of the getter, taking the same values by value instead of by reference.
        /// </summary>
        [DllImport(FppPVC, CharSet=CharSet.Ansi, ExactSpelling=false, EntryPoint="MRX_Edit_SetMachiningInfo")]
        public static extern int MRX_Edit_SetMachiningInfo(
            string Description,
            int MrxNeedQuote,
            int MrxType,
            int MrxCode,
            int MrxSymmetry
            );


        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_GetProfileInfo_First")]
        public static extern int MRX_Edit_GetProfileInfo_First(
            System.Text.StringBuilder Serie_256,
            System.Text.StringBuilder Code_256,
            System.Text.StringBuilder Descr_256
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_GetProfileInfo_Next")]
         public static extern int MRX_Edit_GetProfileInfo_Next(
            System.Text.StringBuilder Serie_256,
            System.Text.StringBuilder Code_256,
            System.Text.StringBuilder Descr_256
            );

        /// <summary>
        /// A write is called as First, then Next for each further entry, then Last with no
        /// arguments.
        /// </summary>
        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_SetProfileInfo_First")]
        public static extern int MRX_Edit_SetProfileInfo_First(
            string Serie,
            string Code,
            string Descr
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_SetProfileInfo_Next")]
        public static extern int MRX_Edit_SetProfileInfo_Next(
            string Serie,
            string Code,
            string Descr
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_SetProfileInfo_Last")]
        public static extern int MRX_Edit_SetProfileInfo_Last();

        /// <summary>
        /// SymmetryType is passed only to _First; _Next carries on the same enumeration.
        /// </summary>
        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_GetSymmetryInfo_First")]
        public static extern int MRX_Edit_GetSymmetryInfo_First(
            string SymmetryType,
            ref int OperationStart,
            System.Text.StringBuilder OperationName_256,
            System.Text.StringBuilder OperationDescr_256,
            System.Text.StringBuilder ParameterName_256,
            System.Text.StringBuilder ParameterValue_256
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_GetSymmetryInfo_Next")]
        public static extern int MRX_Edit_GetSymmetryInfo_Next(
            ref int OperationStart,
            System.Text.StringBuilder OperationName_256,
            System.Text.StringBuilder OperationDescr_256,
            System.Text.StringBuilder ParameterName_256,
            System.Text.StringBuilder ParameterValue_256
            );

        /// <summary>
        /// OperationStart is passed by value here, unlike in the getters, which take it by
        /// reference.
        /// </summary>
        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_SetSymmetryInfo_First")]
        public static extern int MRX_Edit_SetSymmetryInfo_First(
            string SymmetryType,
            int OperationStart,
            string OperationName,
            string OperationDescr,
            string ParameterName,
            string ParameterValue
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_SetSymmetryInfo_Next")]
        public static extern int MRX_Edit_SetSymmetryInfo_Next(
            int OperationStart,
            string OperationName,
            string OperationDescr,
            string ParameterName,
            string ParameterValue
            );

        [DllImport(FppPVC, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "MRX_Edit_SetSymmetryInfo_Last")]
        public static extern int MRX_Edit_SetSymmetryInfo_Last();

    }
}
