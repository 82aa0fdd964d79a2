/*
 * Carries the data for one report as public, writable fields: text values, string-to-string
 * dictionaries, string lists and a list of GetCertifCeDataPerfAttObj records. It has no behaviour
 * of its own, so callers fill the fields and read them back.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using C1.C1Preview;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Utilities;
using FppTranslator;

namespace DorraLor.FpReport.Reports
{
    public class NormaObj
    {
        public List<GetCertifCeDataPerfAttObj> ListCertifCe;
        public string RtfFile;
        /// <summary>
        /// Adding a key that is already present with Add throws, while assigning through the
        /// indexer replaces the old value; the same holds for DictLabsId and DictLabs.
        /// </summary>
        public Dictionary<string, string> TestDict;
        public List<string> ListItemsLabels;

        public string Aoc;
        public string Customer;
        public string Construction;
        public string FirmInfo;
        public string InfoEtichettaCe;
        public string Date;
        public string JobDescr;
        public string DeliveryDate;
        public string BrandSerieJob;
        public Dictionary<string, string> DictLabsId;
        public string LegalRepr;
        public string JobAgent;
        public string JobAgentComplete;

        public string JobNorm;
        public string NumCertCE;
        public string JobDop;
        public string OpeningType;
        public string JobName;
        public Dictionary<string, string> DictLabs;
        public string MatMobCE;
        public List<string> ListUsage;
        public string Manager;

        /// <summary>
        /// Gives every field a non-null start value, with empty strings for text and empty
        /// collections for lists and dictionaries, so code reading or appending to a field nobody
        /// filled finds an empty value rather than null.
        /// </summary>
        public NormaObj()
        {
            ListCertifCe = new List<GetCertifCeDataPerfAttObj>();
            RtfFile = string.Empty;
            TestDict = new Dictionary<string, string>();
            ListUsage = new List<string>();
            DictLabsId = new Dictionary<string, string>();
            
            JobDop = string.Empty;
            BrandSerieJob = string.Empty;
            MatMobCE = string.Empty;
            FirmInfo = string.Empty;
            InfoEtichettaCe = string.Empty;
            JobName = string.Empty;
            DictLabs = new Dictionary<string, string>();
            JobAgent = string.Empty;
            JobAgentComplete = string.Empty;
            Aoc = string.Empty;
            NumCertCE = string.Empty;
            OpeningType = string.Empty;
            JobNorm = string.Empty;
            JobDescr = string.Empty;
            Customer = string.Empty;
            Construction = string.Empty;
            Manager = string.Empty;
            LegalRepr = string.Empty;
            Date = string.Empty;
            DeliveryDate = string.Empty;
            ListItemsLabels = new List<string>();
        }
    }
}
