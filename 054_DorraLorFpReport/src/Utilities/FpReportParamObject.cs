using System;
using System.Collections.Generic;
using FppFileManager;

namespace DorraLor.FpReport.Utilities
{
    /// <summary>
    /// Options for one report run. The defaults give standard mode with empty CE document fields
    /// and the default file load mode.
    /// </summary>
    public class FpReportParamObject
    {
        public enum FpReportMode
        { 
            STANDARD,
            DOC_CE,
            MATRICOLA_CE,
            EXPORT_GEST,
            PrintFunctionNoChecksOrChecksSelection,
            jxStatica,
            TTreport,
            workShop
        }
        /// <summary>
        /// What a TTreport run prints: the profiles alone, or the profiles with the summary.
        /// </summary>
        public enum TTType
        {
            Profiles,
            ProfilesSummary
        }
        /// <summary>
        /// Created empty, never null, so callers can add or look up entries without a null check.
        /// </summary>
        public Dictionary<string, string> DictJobItemsLabelAltDescr;
        public string DocCEReference;
        public string DocCEAgent;
        public string DocCELang;
        public FpReportMode fpReportMode;
        public FppFileManagerClass.FFMLoadMode ffmLoadMode;
        public TTType TrasmittanzaType;
        /// <summary>
        /// The transmittance files of a TTreport run; null in the other modes.
        /// </summary>
        public FpReportTTFileParam filesTT;

        public FpReportParamObject()
        { 
            DictJobItemsLabelAltDescr = new Dictionary<string, string>();
            DocCEReference = String.Empty;
            DocCEAgent = String.Empty;
            DocCELang = String.Empty;
            fpReportMode = FpReportMode.STANDARD;
            ffmLoadMode = FppFileManagerClass.FFMLoadMode.DEFAULT;
        }
    }

    /// <summary>
    /// The files of a transmittance (TT) report: the XML of the calculation and the Uw, Uwm and Ucw
    /// result files.
    /// </summary>
    public class FpReportTTFileParam
    {
        public string XMLPath;
        public string FilenameUw;
        public string FilenameUwm;
        public string FilenameUcw;

        public FpReportTTFileParam(string XMLPath, string FilenameUw, string FilenameUwm, string FilenameUcw)
        {
            this.XMLPath = XMLPath;
            this.FilenameUw = FilenameUw;
            this.FilenameUwm = FilenameUwm;
            this.FilenameUcw = FilenameUcw;
        }
    }
}
