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
            EXPORT_GEST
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
}
