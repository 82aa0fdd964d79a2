/*
 * Declares get/set contracts for named groups of values (a large group of flags, numbers and
 * strings, a database connection group, print, stock and path groups), two contracts for job
 * production components and their points, and enums and string constants used as codes. There is
 * no logic here: each value is read and written through an implementing class. Several enums give
 * two names to one number. Anything that stores the number therefore round-trips, but converting a
 * number back to text may yield either name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Most members have both getter and setter, so an implementation must accept writes for every
    /// one of them except MeasurementUnit.
    /// </summary>
    public interface IFPProIniGeneralSection
    {
        double GasketsCorrection { get; set; }
        double LinearFittingsCorrection { get; set; }
        int MaxSectPerPage { get; set; }
        bool LstItemsCompressed { get; set; }
        bool ManufacturingList { get; set; }
        bool ShowLstItems { get; set; }
        bool ShowUnoptCuttingLst { get; set; }
        bool DistintaCompostiLst { get; set; }
        bool OptResLst { get; set; }
        bool GlassesLst { get; set; }
        bool PanelsLst { get; set; }
        bool ItemPanelsLst { get; set; }
        bool ItemGlassesLst { get; set; }
        bool ItemProfilesLst { get; set; }
        bool ShowOptCuttingLst { get; set; }
        string OptSortMode { get; set; }
        bool BarrotillosList { get; set; }
        bool AssemblyList { get; set; }
        bool FittingList { get; set; }
        bool ArcList { get; set; }
        bool ShowMacLst { get; set; }
        bool ShowMacLstForItems { get; set; }
        bool ShowQuoteEnabled { get; set; }
        bool ShowQuoteEnabledSchema { get; set; }
        bool IgnoreItemFromPrinting { get; set; }
        bool ShowQuotaTroncatrice { get; set; }
        /// <summary>
        /// MeasurementUnit has only a getter, so nothing can change it through this interface; how
        /// it gets its value is left to the implementation.
        /// </summary>
        string MeasurementUnit { get; }
        bool ManualMachine { get; set; }
        bool PrintProfilesByClass { get; set; }
        bool PrintOptProfilesByClass { get; set; }
        bool PrintOptProfilesWeight { get; set; }
        bool PrintProfilesByClassMac { get; set; }
        bool CheckListInstallazione { get; set; }
        bool ReportFinestreMisure { get; set; }
        bool ReportDoghe { get; set; }
        bool ReportFinestreMisurePagineSeparate { get; set; }
        /// <summary>
        /// LanguageSetup is a string here, not the LanguageSetup enum declared below, so callers
        /// must convert between text and enum themselves.
        /// </summary>
        string LanguageSetup { get; set; }
        CuttingListMode CuttingListMode { get; set; }
        CuttingListMeasureReference CuttingListReference { get; set; }
        CuttingListSortLength CuttingListOrder { get; set; }
        CuttingListPiecesSorting CuttingListPiecesSorting { get; set; }
        MacListMode MacListMode { get; set; }
        MacListMeasureReference MacListReference { get; set; }
        MacListSortLength MacListOrder { get; set; }
        MacListPiecesSorting MacListPiecesSorting { get; set; }
        bool ShowStyle { get; set; }
        bool ShowWeight { get; set; }
        bool ShowSections1 { get; set; }
        bool AutoFrontRear { get; set; }
        bool ShowSections2 { get; set; }
        /// <summary>
        /// JobShowOrientedProfiles is a bool here but a string in the system section, so code that
        /// moves the value between sections must convert it.
        /// </summary>
        bool JobShowOrientedProfiles { get; set; }
        string ShowBarCode { get; set; }
        string ShowOptQt { get; set; }
        string ShowLstQt { get; set; }
        string ShowFitIgnoreItem { get; set; }
        bool FitByClass { get; set; }
        bool PrintJobMaterialPerItem { get; set; }
        bool PrintJobMPIProfiles { get; set; }
        bool PrintJobMPINoArcProfiles { get; set; }
        bool PrintJobMPIGlasses { get; set; }
        bool PrintJobMPIPanels { get; set; }
        bool PrintJobMPIFittings { get; set; }
        bool PrintJobMPIMachinings { get; set; }
        string PrintJobMPITipoResoconto { get; set; }
        bool PrintManufList_Ext { get; set; }
        bool PrintManufList_Lav { get; set; }
        string OnlyNumDigits { get; set; }
        string Default_manteiner { get; set; }
        string Default_installer { get; set; }
        string Default_Iden { get; set; }
        string MobileCe_Lang { get; set; }
        int TTNumCifre { get; set; }
        bool SinglePieceFlag { get; set; }
        bool IdWithoutPoint { get; set; }
    }

    public interface IFPProIniMySqlSection
    {
        string Db_Name { get; set; }
        string Db_Server_Name { get; set; }
        string Db_User { get; set; }
        string Db_Passord { get; set; }
        string Db_Option { get; set; }
        /// <summary>
        /// Db_Port is a string, so callers that need a number must parse it and handle text that
        /// does not parse.
        /// </summary>
        string Db_Port { get; set; }
    }

    public interface IFPProIniPrintSection
    {
        string AutoPrint { get; set; }
    }

    public interface IFPProIniStockSection
    {
        bool AllowNegativeAvailableQuantity { get; set; }
    }

    public interface IFPProIniSystemSection
    {
        string StartPath { get; set; }
        string JobPath { get; set; }
        string JobPathArchive { get; set; }
        string DxfPath { get; set; }
        string FitPicsPath { get; set; }
        string MdbPath { get; set; }
        bool ManualMachine { get; set; }
        int DbType { get; set; }
        string ExportPath { get; set; }
        string TmpPath { get; set; }
        string JobShowOrientedProfiles { get; set; }
        string LogPath { get; set; }
        string LDTPath { get; set; }
        string SQLPath { get; set; }
        string PRMPath { get; set; }
        string DocCePath { get; set; }
        string TerminalServer { get; set; }
        string AttachedPath { get; set; }
        string PresentMachine { get; set; }
        string StrPath { get; set; }
        string IRDPath { get; set; }
        int Recent_MaxNumElements { get; set; }
        int MostUsed_MaxNumElements { get; set; }
        string LastUsedBLKLoadSavePath { get; set; }
        string LastUsedSTRLoadSavePath { get; set; }
    }

    /// <summary>
    /// Codes can be read three ways: indexer, list and count. The interface does not tie them
    /// together, so an implementation must keep CodesCount and the indexer consistent with Codes.
    /// </summary>
    public interface IJobProductionItemComponent
    {
        string this[int index] { get; }

        IList<string> Codes { get; }

        int CodesCount { get; }

        JobType Type { get; }

        JobProductionItemComponentPointCollection Points { get; }

        bool ContainsCode(string code);
    }

    /// <summary>
    /// Points are comparable to one another so that collections of them can be sorted; the ordering
    /// rule belongs to the implementation.
    /// </summary>
    public interface IJobProductionItemComponentPoint : System.IComparable<IJobProductionItemComponentPoint>
    {
        int ID { get; }

        double X { get; }
        double Y { get; }
    }
    /// <summary>
    /// Byte-backed with explicit values 0 to 8; Unknown is 0, so a field that was never assigned
    /// reads as Unknown.
    /// </summary>
    public enum JobType : byte
    {
        Unknown = 0,
        Job = 1,
        Item = 2,
        Fitting = 3,
        Piece = 4,
        Glass = 5,
        Panel = 6,
        FittingDash = 7,
        FittingLine = 8,
    }

    /// <summary>
    /// Values are implicit, starting at 0 for ITALIANO and ending at 15 for CHINESE; Cn is an alias
    /// for 15.
    /// </summary>
    public enum LanguageSetup : short
    {
        ITALIANO,
        ENGLISH,
        DEUTSCH,
        FRANCAIS,
        ESPAGNOL,
        PORTUGUES,
        GREEK,
        RUSSIAN,
        POLSKI,
        HRVATSKI,
        SLOVENSCINA,
        BULGARIAN,
        TURKISH,
        CATALA,
        CZECK,
        CHINESE,
        Cn = CHINESE
    }

    /// <summary>
    /// Each constant's text equals its own name, so a value held as text compares directly against
    /// these constants.
    /// </summary>
    public static class LogoPosType
    {
        public const string BOTH = "BOTH";
        public const string LEFT = "LEFT";
        public const string RIGHT = "RIGHT";
        public const string RIGHT_SMALL = "RIGHT_SMALL";
    }

    /// <summary>
    /// Declaration order differs from numeric order, so always go by the value. For example, 2 is
    /// AlettaEsterna and also ALETTA_ESTERNA_2, and parsing either name yields 2.
    /// </summary>
    public enum MacListMeasureReference : short
    {
        AlettaEsterna = 2,
        CameraEsterna = 1,
        CameraInterna = 3,
        AlettaInterna = 4,
        IngombroMassimo = 5,
        // Names by which the report (fpReport) reads the same values.
        CAMERA_ESTERNA = 1,
        ALETTA_ESTERNA_2 = 2,
        CAMERA_INTERNA = 3,
        ALETTA_INTERNA_2 = 4,
        INGOMBRO_MASSIMO = 5
    }

    public enum MacListMode : short
    {
        PuntaAlta = 1,
        PuntaBassa = 2,
        Fresatrice = 3,
        // Names by which the report (fpReport) reads the same values.
        PUNTA_ALTA = 1,
        PUNTA_BASSA = 2,
        FRESATRICE = 3
    }

    public enum MacListPiecesSorting : short
    {
        ByUse = 1,
        ByCode = 2,
        // Names by which the report (fpReport) reads the same values.
        SERIE_IN_AREA = 1,
        UNIQUE_CODE = 2
    }

    /// <summary>
    /// The numbers run against declaration order: Descending and DESCENDING are 1, Ascending and
    /// ASCENDING are 2, so a stored 1 means descending.
    /// </summary>
    public enum MacListSortLength : short
    {
        Ascending = 2,
        Descending = 1,
        ASCENDING = 2,
        DESCENDING = 1,
    }
    /// <summary>
    /// Pack=1 removes padding between fields when the struct is marshaled; the string fields make
    /// it non-blittable, so marshaling copies rather than pins it.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
    public struct VarItemData
    {
        public string jobName;
        public string jobDescription;
        public int item;
        public string label;
        public string varName;
        public double varValue;
        /// <summary>
        /// varUsed is an int rather than a bool, so code reading it has to decide which numbers
        /// count as used.
        /// </summary>
        public int varUsed;
        public string varDescription;
    }
}
