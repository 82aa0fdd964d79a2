/*
 * Loads a job's optimization, list and fitting files plus its per-item XML records into memory,
 * groups the loaded items into nested dictionaries for display or reports, reorders them and
 * writes them back. The constructor resolves the job folder through the database. ReadItems then
 * copies each file to the temp folder and fills FpProDataList through five reader objects, and
 * ReadJobItemsData builds one JobItemData per record file and links it to those readers' items.
 * The Order methods sort data inside a reader, rebuild FpProDataList from the readers, clear the
 * matching dictionary family and call the matching ReloadDictionaries method. WriteAllItems saves,
 * on a background thread, each file group whose Save flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DorraLor.Core.FPPro;
using System.IO;
using FppLogManager;
using System.Threading;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Drawing;

namespace FppFileManager
{
    /// <summary>
    /// Holds one job's loaded data: the flat item list, its grouped views and the per-record job
    /// data. The private reader fields keep the parsed files between calls, so ordering and saving
    /// act on what ReadItems loaded. To load a different job, construct a new instance, since
    /// nothing here swaps the job name or path after construction.
    /// </summary>
    public class FppFileManagerClass
    {
        /// <summary>
        /// Every item read from the job's files, in load order: OPT, then OPA, then LST, then LSA,
        /// then FIT items. ReloadOPTItems moves the OPT and OPA items to the end.
        /// ReloadDictionariesLSTA can replace this list object with a filtered one after clearing
        /// the old object, so code that kept a reference to the old list is left holding an empty
        /// list.
        /// </summary>
        public List<FPProItemData> FpProDataList;
        /// <summary>
        /// The Selected lists are built once, at the end of a successful constructor, from
        /// LabelList. They stay null if the constructor returns early or throws before that point,
        /// and no later reload or reorder refreshes them.
        /// </summary>
        public List<FPProItemData> FpProDataListSelected;
        /// <summary>
        /// One entry per job record XML file, filled by ReadJobItemsData and sorted by item number
        /// at the end of that method.
        /// </summary>
        public List<JobItemData> JobItemsList;
        public List<JobItemData> JobItemsListSelected;
        /// <summary>
        /// One entry per FP_VAR element across all record files, in the order they were read; each
        /// JobItemData's VARList is the subset carrying its item number.
        /// </summary>
        public List<VarItemData> VarItemsList;
        public List<VarItemData> VarItemsListSelected;

        /// <summary>
        /// Headers of the OPT and OPA files, copied from their readers. ReadItems sets each one
        /// only when its file exists, so a missing file leaves its header null; ReloadItems sets
        /// both from the readers unconditionally.
        /// </summary>
        public OPT_Header OPTHeaderData;
        public OPT_Header OPAHeaderData;

        /// <summary>
        /// Class, then usage number as text, then a key of series, code, both treatments and usage
        /// joined, then the items: filled by ReloadDictionariesLSTA when ordering by class and
        /// usage.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>> DictByClassUseLSTA;
        /// <summary>
        /// Class, then a key of the form class|series|code|external|internal, then the items
        /// sharing that key: filled by ReloadDictionariesLSTA when ordering by class and code.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<FPProItemData>>> DictByClassCodeLSTA;
        /// <summary>
        /// Usage number as text, then the series-code-treatments-usage key, then the items: filled
        /// by ReloadDictionariesLSTA when ordering by item and usage.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<FPProItemData>>> DictByUseLSTA;
        /// <summary>
        /// Series, code and both treatments joined without separators, then the items sharing that
        /// key: filled by ReloadDictionariesLSTA when ordering by item and code.
        /// </summary>
        public Dictionary<string, List<FPProItemData>> DictByCodeLSTA;
        /// <summary>
        /// The OPTA views from ReloadDictionariesOPTA add a bar level, keyed by BarId as text,
        /// under each profile key. This one holds class, then usage, then the profile-and-usage
        /// key, then bar, then items.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>>> DictByClassUseOPTA;
        /// <summary>
        /// Class, then class joined with series, code and treatments without separators, then BarId
        /// as text, then the items of that bar.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>> DictByClassCodeOPTA;
        /// <summary>
        /// Profile key, then BarId as text, then a usage number as text, then a list of at most one
        /// item; the ORDER_UTIL branch of ReloadDictionariesOPTA shows how that list is filled.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>> DictByUseOPTA;
        /// <summary>
        /// Profile key (series, code and treatments joined), then BarId as text, then the items of
        /// that bar.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<FPProItemData>>> DictByCodeOPTA;

        /// <summary>
        /// Computed entries from the LST reader and then the LSA reader, appended by ReadItems and
        /// appended again by every ReloadItems call.
        /// </summary>
        public List<int> JobComputedList;

        public int IndexValue = -1;

        /// <summary>
        /// Set by the caller before WriteAllItems: SaveOPTA writes both the OPT and OPA files,
        /// SaveLSTA both LST and LSA, and SaveFIT only the FIT file.
        /// </summary>
        public bool SaveOPTA = false;
        public bool SaveLSTA = false;
        public bool SaveFIT = false;

        /// <summary>
        /// Selects which files ReadItems loads: MODE_ALL all five, MODE_OPT only OPT and OPA,
        /// MODE_NON_OPT only LST and LSA, MODE_FIT only FIT, and MODE_JOB_INFO none, leaving
        /// ReadJobItemsData to read the record XML by itself. The aliases share numeric values with
        /// the modes they name, so a switch can't list an alias and its target as separate cases.
        /// </summary>
        public enum FFMLoadMode
        {
            MODE_ALL = 0,
            MODE_OPT,
            MODE_NON_OPT,
            MODE_FIT,
            MODE_JOB_INFO,

            // Names the callers use: reports (DEFAULT) and the visualizer (VISUALIZE) load every
            // file; SomeData loads the job records only.
            DEFAULT = MODE_ALL,
            VISUALIZE = MODE_ALL,
            SomeData = MODE_JOB_INFO,
        }

        /// <summary>
        /// Running bar counter passed by reference to the OPT and OPA loaders. ReadItems resets it
        /// to 0 before each load, and the OPA load starts from whatever value the OPT load left in
        /// it.
        /// </summary>
        private int myBarID = 0;
        /// <summary>
        /// These reader objects keep state between calls. ReadItems points FileName at the temp
        /// copy and loads, the Order methods reorder their contents in place, and the Write methods
        /// repoint FileName at the job folder and save those same contents.
        /// </summary>
        private FppFileOPTA _fppOPT = new FppFileOPTA(FPReaderType.R_OPTA);
        private FppFileOPTA _fppOPA = new FppFileOPTA(FPReaderType.R_OPAA);
        private FppFileLSTA _fppLST = new FppFileLSTA(FPReaderType.R_LSTA);
        private FppFileLSTA _fppLSA = new FppFileLSTA(FPReaderType.R_LSAA);
        private FppFileFIT _fppFIT = new FppFileFIT();
        private string _jobPath = string.Empty;
        private string _jobName = string.Empty;
        private string _bmpPath = string.Empty;
        private FFMLoadMode _loadMode = FFMLoadMode.MODE_ALL;
        private const string LOG_FILE = "FppFileManager";

        /// <summary>
        /// Target of WriteTestFile: a CSV file inside a logs folder under the application's base
        /// directory.
        /// </summary>
        private string FILE_TEST_NAME = AppDomain.CurrentDomain.BaseDirectory + "\\logs\\testResult.csv";

        public string LabelListGlobal = string.Empty;

        /// <summary>
        /// Builds the empty containers, resolves the job folder, loads the files chosen by
        /// loadingMode, then reads the job records and the label-filtered Selected lists. bResult
        /// comes back false when ReadItems fails outside MODE_JOB_INFO or when any step throws; the
        /// object then exists but is only partly filled.
        /// </summary>
        public FppFileManagerClass(string jobPath, string jobName, string bmpPath, out bool bResult, FFMLoadMode loadingMode = FFMLoadMode.MODE_ALL, string LabelList="")
        {
            bResult = true;

            try
            {
                FpProDataList = new List<FPProItemData>();
                JobItemsList = new List<JobItemData>();
                VarItemsList = new List<VarItemData>();

                // Every dictionary starts empty here and is filled only when an Order method
                // rebuilds it or a caller invokes ReloadDictionariesLSTA or ReloadDictionariesOPTA
                // directly.
                DictByClassUseLSTA = new Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>>();
                DictByClassCodeLSTA = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
                DictByUseLSTA = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
                DictByCodeLSTA = new Dictionary<string, List<FPProItemData>>();

                DictByClassCodeOPTA = new Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>>();
                DictByClassUseOPTA = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>>>();
                DictByCodeOPTA = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
                DictByUseOPTA = new Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>>();

                JobComputedList = new List<int>();

                // GetJobDirectory queries the database, so a connection or query failure throws
                // here and the catch reports the load as failed before any file has been read.
                _jobPath = GetJobDirectory(jobPath, jobName);
                _jobName = jobName;
                _bmpPath = bmpPath;
                _loadMode = loadingMode;

                LogManager.InitLog(LOG_FILE);

                bResult = ReadItems();

                // In MODE_JOB_INFO ReadItems loads no file, and its result is overridden so the
                // job records are still read; any failure inside it has already been logged by
                // ReadItems.
                if (loadingMode == FFMLoadMode.MODE_JOB_INFO)
                {
                    bResult = true;
                }

                // Returning here leaves JobItemsList and VarItemsList empty and the three Selected
                // lists null.
                if (bResult == false)
                    return;

                ReadJobItemsData();

                LabelListGlobal = LabelList;
                FpProDataListSelected = new List<FPProItemData>();
                JobItemsListSelected = new List<JobItemData>();
                VarItemsListSelected = new List<VarItemData>();
                // The label list is split on vertical tab characters: the text A, a vertical tab,
                // then B gives the words A and B. An empty LabelList yields one empty word, so
                // only items whose trimmed label is empty are selected.
                string[] words = Regex.Split(LabelList, @"\v");
                // The first five characters of ItemLabel are dropped before comparing. A label
                // shorter than five characters throws, and the catch below reports the load as
                // failed.
                FpProDataListSelected = FpProDataList.Where(u => words.Any(k => k == u.ItemLabel.Substring(5))).ToList();
                // Job record labels already had their first five characters dropped by
                // ReadJobItemsData, so they are compared as stored, without another Substring.
                JobItemsListSelected = JobItemsList.Where(u => words.Any(k => k == u.label)).ToList();
                // Variable labels are stored untrimmed by ReadJobItemsData, so the same five
                // characters are dropped here before comparing; a label shorter than five
                // characters throws and fails the load.
                VarItemsListSelected = VarItemsList.Where(u => words.Any(k => k == u.label.Substring(5))).ToList();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("FppFileManagerClass EXCEPTION - " + ex.Message);
                bResult = false;
            }
        }
        
        /// <summary>
        /// Returns jobPath when the database reports year 0 for the job, and otherwise the archive
        /// folder's subfolder named after the reported year. Either result is later combined with
        /// the job name as a further subfolder, so files are read from
        /// &lt;folder&gt;\&lt;job&gt;\&lt;job&gt;.&lt;ext&gt;.
        /// </summary>
        private string GetJobDirectory(string jobPath, string jobName)
        {
            string strJobPath = string.Empty;

            // DbType 1 selects the MySQL connection string; every other value keeps the default
            // connection string read above.
            string strConnectionString = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1)
                strConnectionString = FPPDbConnIni.FPProMySql.ConnectionString;
            
            // The query handler is initialised on every construction. The GetProfileDescr calls in
            // ReadItems use the same handler, so this initialisation has to happen before
            // ReadItems runs.
            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(strConnectionString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);  
            int nYear = DorraLor.FpPro.Dal_m.QueryHandler.GetJobYear(jobName);

            if (nYear == 0)
                strJobPath = jobPath;
            else
                strJobPath = Path.Combine(FPProIni.System.JobPathArchive, nYear.ToString());

            return strJobPath;
        }

        /// <summary>
        /// Loads the files the load mode selects and appends their items to FpProDataList, then
        /// fills item descriptions. It returns false when an exception reaches its catch: a failed
        /// copy, an OPT or OPA read error (those two rethrow) or a failed description query. LST,
        /// LSA and FIT read errors are logged inside their own methods and the load continues.
        /// FpProDataList is not cleared, so a second call appends the items again.
        /// </summary>
        public bool ReadItems()
        {
            bool bResult = true;
            // Reset so bar numbering starts from 0 for each load; the OPT and OPA loads then share
            // and advance this one counter.
            myBarID = 0;

            try
            {
                if (_loadMode == FFMLoadMode.MODE_ALL || _loadMode == FFMLoadMode.MODE_OPT)
                {
                    // read opt file here and store patp and cycle
                    string strOptPathSrc = Path.Combine(_jobPath, _jobName, _jobName + ".OPT");
                    // Each file is read from a copy in the temp folder, so the job folder's file
                    // is only touched by File.Copy. The copy overwrites any earlier copy of the
                    // same job name, and a missing source file skips both the copy and the read.
                    string strOptPathDst = Path.Combine(FPProIni.System.TmpPath, _jobName + ".OPT");
                    if (File.Exists(strOptPathSrc) == true)
                    {
                        File.Copy(strOptPathSrc, strOptPathDst, true);

                        ReadOPTItems(strOptPathDst);

                        // OPT items go first in FpProDataList and OPA items after them; each
                        // header is taken from its reader once that reader has loaded.
                        FpProDataList.AddRange(_fppOPT.OPTADataList);
                        this.OPTHeaderData = _fppOPT.OptHeader;
                    }

                    // read opa file here and store patp and cycle
                    string strOpaPathSrc = Path.Combine(_jobPath, _jobName, _jobName + ".OPA");
                    string strOpaPathDst = Path.Combine(FPProIni.System.TmpPath, _jobName + ".OPA");
                    if (File.Exists(strOpaPathSrc) == true)
                    {
                        File.Copy(strOpaPathSrc, strOpaPathDst, true);

                        ReadOPAItems(strOpaPathDst);

                        FpProDataList.AddRange(_fppOPA.OPTADataList);
                        this.OPAHeaderData = _fppOPA.OptHeader;
                    }
                }

                if (_loadMode == FFMLoadMode.MODE_ALL || _loadMode == FFMLoadMode.MODE_NON_OPT)
                {
                    // read lst file here and store patp and cycle
                    string strLstPathSrc = Path.Combine(_jobPath, _jobName, _jobName + ".LST");
                    string strLstPathDst = Path.Combine(FPProIni.System.TmpPath, _jobName + ".LST");
                    if (File.Exists(strLstPathSrc) == true)
                    {
                        File.Copy(strLstPathSrc, strLstPathDst, true);

                        // The LST load swallows its own errors, so the list and computed entries
                        // appended next are whatever the reader holds after a success or a failed
                        // load.
                        ReadLSTItems(strLstPathDst);

                        FpProDataList.AddRange(_fppLST.LSTADataList);
                        // Computed entries from the LST file go into JobComputedList ahead of
                        // those from the LSA file.
                        JobComputedList.AddRange(_fppLST.ComputedItemsList);
                    }

                    // read lsa file here and store patp and cycle
                    string strLsaPathSrc = Path.Combine(_jobPath, _jobName, _jobName + ".LSA");
                    string strLsaPathDst = Path.Combine(FPProIni.System.TmpPath, _jobName + ".LSA");
                    if (File.Exists(strLsaPathSrc) == true)
                    {
                        File.Copy(strLsaPathSrc, strLsaPathDst, true);

                        ReadLSAItems(strLsaPathDst);

                        FpProDataList.AddRange(_fppLSA.LSTADataList);
                        JobComputedList.AddRange(_fppLSA.ComputedItemsList);
                    }
                }
                // FIT items are appended last and, unlike LST and LSA, contribute nothing to
                // JobComputedList.
                if (_loadMode == FFMLoadMode.MODE_ALL || _loadMode == FFMLoadMode.MODE_FIT)
                {
                    // read fit file here and store patp and cycle
                    string strFitPathSrc = Path.Combine(_jobPath, _jobName, _jobName + ".FIT");
                    string strFitPathDst = Path.Combine(FPProIni.System.TmpPath, _jobName + ".FIT");
                    if (File.Exists(strFitPathSrc) == true)
                    {
                        File.Copy(strFitPathSrc, strFitPathDst, true);

                        ReadFITItems(strFitPathDst);

                        FpProDataList.AddRange(_fppFIT.FITDataList);
                    }
                }

                // Descriptions are cached by series and code joined as one string, so each
                // distinct pair costs one database query: ten items of the same series and code
                // query once and the other nine reuse the cached text.
                Dictionary<string, string> dictDescriptions = new Dictionary<string, string>();
                foreach (FPProItemData itemData in FpProDataList)
                {
                    // FIT items are skipped here and keep whatever description their reader gave
                    // them.
                    if (itemData.readerType == FPReaderType.R_OPTA ||
                        itemData.readerType == FPReaderType.R_LSTA ||
                        itemData.readerType == FPReaderType.R_LSAA ||
                        itemData.readerType == FPReaderType.R_OPAA)
                    {
                        if (dictDescriptions.Keys.Contains(itemData.series + itemData.code))
                        {
                            itemData.Description = dictDescriptions[itemData.series + itemData.code]; 
                        }
                        else
                        {
                            itemData.Description = DorraLor.FpPro.Dal_m.QueryHandler.GetProfileDescr(itemData.series, itemData.code);
                            dictDescriptions[itemData.series + itemData.code] = itemData.Description;
                        }
                    }
                }

                if (JobComputedList == null)
                    bResult = false;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReadItems EXCEPTION - " + ex.Message);
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Rebuilds FpProDataList from the readers' current lists in the same OPT, OPA, LST, LSA,
        /// FIT order as ReadItems, so a reader re-sorted by an Order method shows its new order.
        /// Unlike ReadItems it ignores the load mode and queries no descriptions; an exception
        /// after the Clear leaves the list partly rebuilt and only logged.
        /// </summary>
        public void ReloadItems()
        {
            try
            {
                FpProDataList.Clear();

                FpProDataList.AddRange(_fppOPT.OPTADataList);
                this.OPTHeaderData = _fppOPT.OptHeader;
                FpProDataList.AddRange(_fppOPA.OPTADataList);
                this.OPAHeaderData = _fppOPA.OptHeader;

                FpProDataList.AddRange(_fppLST.LSTADataList);
                JobComputedList.AddRange(_fppLST.ComputedItemsList);

                FpProDataList.AddRange(_fppLSA.LSTADataList);
                JobComputedList.AddRange(_fppLSA.ComputedItemsList);

                FpProDataList.AddRange(_fppFIT.FITDataList);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReloadItems EXCEPTION - " + ex.Message);
            }
        }

        /// <summary>
        /// Groups the items of one reader type into one of the four LSTA dictionaries, chosen by
        /// the first and second order. Grouping works on runs: a group opens when the run key
        /// differs from the previous opener, then collects every matching item from the whole list.
        /// The list is expected to be sorted on those keys, as OrderLSTAPieceItems does, and the
        /// dictionary empty; a key seen again makes Add throw, and the catch logs it with the rest
        /// left unbuilt.
        /// </summary>
        public void ReloadDictionariesLSTA(ItemDataOrderType firstOrderType, ItemDataOrderType secondOrderType, ItemDataOrderType thirdOrderType, FPReaderType readerType, int indexValue, string LabelList="")
        {
            try
            {
                // Starting value for the class run, so the first item opens a class group unless
                // its class equals this exact text.
                string strClasseAttuale = "ciaosonolaprimaclasse";

                // A non-empty LabelList narrows FpProDataList itself rather than a copy: the old
                // list object is cleared and replaced by the filtered one. The filter stays in
                // force until ReloadItems refills the list from the readers, which
                // OrderLSTAPieceItems does before each call.
                if(LabelList!="")
                {
                    string[] words = Regex.Split(LabelList, @"\v");
                    List<FPProItemData> FpProFilteredDataList = new List<FPProItemData>();

                    FpProFilteredDataList = FpProDataList.Where(u => words.Any(k => k == u.ItemLabel.Substring(5))).ToList();

                    FpProDataList.Clear();
                    FpProDataList = FpProFilteredDataList;

                }

                if (firstOrderType == ItemDataOrderType.ORDER_CLASS)
                {
                    // The outer loop walks the reader's items in list order; only an item whose
                    // class differs from the last opened class starts a class group.
                    foreach (FPProItemData itemClass in FpProDataList.Where(x => (x.readerType == readerType)))
                    {
                        if (strClasseAttuale != itemClass.classType)
                        {
                            strClasseAttuale = itemClass.classType;

                            if (secondOrderType == ItemDataOrderType.ORDER_CODE)
                            {
                                Dictionary<string, List<FPProItemData>> dictCodes = new Dictionary<string, List<FPProItemData>>();
                                string strProfAttuale = string.Empty;

                                foreach (FPProItemData itemProf in FpProDataList.Where(x => (x.readerType == readerType && x.classType == itemClass.classType)))
                                {
                                    if (strProfAttuale != itemClass.classType + '|' + itemProf.series + '|' + itemProf.code + '|' + itemProf.externalTreatment.ToString() + '|' + itemProf.internalTreatment.ToString())
                                    {
                                        List<FPProItemData> secondLevelItemsData = new List<FPProItemData>();
                                        strProfAttuale = itemClass.classType + '|' + itemProf.series + '|' + itemProf.code + '|' + itemProf.externalTreatment.ToString() + '|' + itemProf.internalTreatment.ToString();
                                        // Members are matched on series, code and treatments
                                        // joined without separators plus the class, across the
                                        // whole list, not only the current run.
                                        foreach (FPProItemData itemPath in FpProDataList.Where(x => (x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.classType == itemClass.classType)))
                                        {
                                            secondLevelItemsData.Add(itemPath);
                                        }
                                        // ORDER_LEN_CRE sorts the group ascending by
                                        // Values[indexValue] and ORDER_LEN_DEC descending; any
                                        // other third order keeps list order. An indexValue
                                        // outside Values throws and ends the whole build through
                                        // the catch.
                                        if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                                        {
                                            secondLevelItemsData = secondLevelItemsData.OrderBy(x => x.Values[indexValue]).ToList();
                                        }
                                        else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                                        {
                                            secondLevelItemsData = secondLevelItemsData.OrderByDescending(x => x.Values[indexValue]).ToList();
                                        }
                                        dictCodes.Add(strProfAttuale, secondLevelItemsData);
                                    }
                                }
                                // This entry is keyed by the class name and holds all of that
                                // class's profile groups.
                                DictByClassCodeLSTA.Add(strClasseAttuale, dictCodes);
                            }
                            else if (secondOrderType == ItemDataOrderType.ORDER_UTIL)
                            {
                                // Class-and-usage build: a usage group opens whenever an item of
                                // this class has a usage different from the previous opener,
                                // starting from -1 so the first item opens one unless its usage is
                                // -1.
                                Dictionary<string, Dictionary<string, List<FPProItemData>>> dictUsages = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
                                int usageNumberAttuale = -1;

                                foreach (FPProItemData itemUse in FpProDataList.Where(x => (x.readerType == readerType && x.classType == itemClass.classType)))
                                {
                                    if (itemUse.usage != usageNumberAttuale)
                                    {
                                        usageNumberAttuale = itemUse.usage;
                                        Dictionary<string, List<FPProItemData>> dictUsage = new Dictionary<string, List<FPProItemData>>();
                                        string strProfAttuale = string.Empty;

                                        foreach (FPProItemData itemProf in FpProDataList.Where(x => (x.readerType == readerType && x.classType == itemClass.classType && x.usage == itemUse.usage)))
                                        {
                                            List<FPProItemData> secondLevelItemsData = new List<FPProItemData>();
                                            if (strProfAttuale != itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() + itemProf.usage.ToString())
                                            {
                                                strProfAttuale = itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() + itemProf.usage.ToString();
                                                foreach (FPProItemData itemPath in FpProDataList.Where(x => (x.readerType == readerType && x.usage == itemUse.usage && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.classType == itemClass.classType && x.usage == itemUse.usage)))
                                                {
                                                    secondLevelItemsData.Add(itemPath);
                                                }
                                                if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                                                {
                                                    secondLevelItemsData = secondLevelItemsData.OrderBy(x => x.Values[indexValue]).ToList();
                                                }
                                                else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                                                {
                                                    secondLevelItemsData = secondLevelItemsData.OrderByDescending(x => x.Values[indexValue]).ToList();
                                                }
                                                dictUsage.Add(strProfAttuale, secondLevelItemsData);
                                            }
                                        }
                                        // Usage number as text keys that usage's profile groups
                                        // within the current class.
                                        dictUsages.Add(usageNumberAttuale.ToString(), dictUsage);
                                    }
                                }
                                DictByClassUseLSTA.Add(strClasseAttuale, dictUsages);
                            }
                        }
                    }
                }
                else if (firstOrderType == ItemDataOrderType.ORDER_ITEM)
                {
                    // Item-level builds skip the class level: runs are taken over all items of the
                    // reader type, by usage and then by profile key.
                    if (secondOrderType == ItemDataOrderType.ORDER_UTIL)
                    {
                        string strUsoAttuale = string.Empty;
                        foreach (FPProItemData itemUse in FpProDataList.Where(x => (x.readerType == readerType)))
                        {
                            // Usage is compared as text, so the first item always opens a group,
                            // because its usage text is never the empty starting value.
                            if (strUsoAttuale != itemUse.usage.ToString())
                            {
                                strUsoAttuale = itemUse.usage.ToString();
                                Dictionary<string, List<FPProItemData>> dictUsage = new Dictionary<string, List<FPProItemData>>();
                                string strProfAttuale = string.Empty;

                                foreach (FPProItemData itemProf in FpProDataList.Where(x => (x.readerType == readerType && x.usage == itemUse.usage)))
                                {
                                    List<FPProItemData> secondLevelItemsData = new List<FPProItemData>();
                                    if (strProfAttuale != itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() + itemProf.usage.ToString())
                                    {
                                        strProfAttuale = itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() + itemProf.usage.ToString();
                                        foreach (FPProItemData itemPath in FpProDataList.Where(x => (x.readerType == readerType && x.usage == itemUse.usage && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString())))
                                        {
                                            secondLevelItemsData.Add(itemPath);
                                        }
                                        if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                                        {
                                            secondLevelItemsData = secondLevelItemsData.OrderBy(x => x.Values[indexValue]).ToList();
                                        }
                                        else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                                        {
                                            secondLevelItemsData = secondLevelItemsData.OrderByDescending(x => x.Values[indexValue]).ToList();
                                        }
                                        dictUsage.Add(strProfAttuale, secondLevelItemsData);
                                    }
                                }
                                DictByUseLSTA.Add(strUsoAttuale.ToString(), dictUsage);
                            }
                        }
                    }
                    else if (secondOrderType == ItemDataOrderType.ORDER_CODE)
                    {
                        string strProfAttuale = string.Empty;

                        // Code-only build: one entry per series-code-treatments run, each
                        // collecting every item of the reader type with that key.
                        foreach (FPProItemData itemProf in FpProDataList.Where(x => (x.readerType == readerType)))
                        {
                            List<FPProItemData> secondLevelItemsData = new List<FPProItemData>();
                            if (strProfAttuale != itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString())
                            {
                                strProfAttuale = itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString();
                                foreach (FPProItemData itemPath in FpProDataList.Where(x => (x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString())))
                                {
                                    secondLevelItemsData.Add(itemPath);
                                }
                                if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                                {
                                    secondLevelItemsData = secondLevelItemsData.OrderBy(x => x.Values[indexValue]).ToList();
                                }
                                else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                                {
                                    secondLevelItemsData = secondLevelItemsData.OrderByDescending(x => x.Values[indexValue]).ToList();
                                }
                                DictByCodeLSTA.Add(strProfAttuale, secondLevelItemsData);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReloadDictionariesLSTA EXCEPTION - " + ex.Message);
            }
        }

        /// <summary>
        /// Fills one of the four OPTA dictionaries by the same run logic as ReloadDictionariesLSTA,
        /// with two differences: items whose ExcludeFromDriverExport is nonzero are left out at
        /// every level, and each profile group is split again by BarId. ORDER_NONE is accepted like
        /// ORDER_ITEM for the first order. No label filter is applied; the dictionaries must be
        /// empty, and a duplicate key or bad index ends the build through the catch.
        /// </summary>
        public void ReloadDictionariesOPTA(ItemDataOrderType firstOrderType, ItemDataOrderType secondOrderType, ItemDataOrderType thirdOrderType, FPReaderType readerType, int indexValue)
        {
            try
            {
                string strClasseAttuale = "ciaosonolaprimaclasse";

                if (firstOrderType == ItemDataOrderType.ORDER_CLASS)
                {
                    // Only items with ExcludeFromDriverExport equal to 0 take part; any other
                    // value keeps the item out of every OPTA view while it stays in FpProDataList.
                    foreach (FPProItemData itemClass in FpProDataList.Where(x => x.readerType == readerType && x.ExcludeFromDriverExport == 0))
                    {
                        if (strClasseAttuale != itemClass.classType)
                        {
                            strClasseAttuale = itemClass.classType;

                            if (secondOrderType == ItemDataOrderType.ORDER_CODE)
                            {
                                Dictionary<string, Dictionary<string, List<FPProItemData>>> dictCodes = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
                                string strProfAttuale = string.Empty;

                                foreach (FPProItemData itemProf in FpProDataList.Where(x => x.readerType == readerType && x.classType == itemClass.classType && x.ExcludeFromDriverExport == 0))
                                {
                                    if (strProfAttuale != itemClass.classType + itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString())
                                    {
                                        Dictionary<string, List<FPProItemData>> dictThirdLevel = new Dictionary<string, List<FPProItemData>>();
                                        strProfAttuale = itemClass.classType + itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString();

                                        // A profile group is split into bars: a bar entry opens
                                        // whenever BarId differs from the previous opener,
                                        // starting from -1, and gathers every item of this profile
                                        // and class with that BarId. A BarId met again in a later,
                                        // separate run makes Add throw.
                                        int barID = -1;
                                        foreach (FPProItemData itemBar in FpProDataList.Where(x => x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.classType == itemClass.classType && x.ExcludeFromDriverExport == 0))
                                        {
                                            List<FPProItemData> dictFourthLevel = new List<FPProItemData>();
                                            if (barID != itemBar.BarId)
                                            {
                                                barID = itemBar.BarId;
                                                foreach (FPProItemData itemPath in FpProDataList.Where(x => x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.classType == itemClass.classType && x.BarId == itemBar.BarId && x.ExcludeFromDriverExport == 0))
                                                {
                                                    dictFourthLevel.Add(itemPath);
                                                }
                                                if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                                                {
                                                    dictFourthLevel = dictFourthLevel.OrderBy(x => x.Values[indexValue]).ToList();
                                                }
                                                else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                                                {
                                                    dictFourthLevel = dictFourthLevel.OrderByDescending(x => x.Values[indexValue]).ToList();
                                                }

                                                dictThirdLevel.Add(barID.ToString(), dictFourthLevel);
                                            }
                                        }

                                        dictCodes.Add(strProfAttuale, dictThirdLevel);
                                    }
                                }

                                DictByClassCodeOPTA.Add(strClasseAttuale, dictCodes);
                            }
                            else if (secondOrderType == ItemDataOrderType.ORDER_UTIL)
                            {
                                // Class, usage, profile and bar levels each use the same run
                                // logic, with usage runs starting from -1 and bar runs from -1.
                                Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>> dictUsages = new Dictionary<string, Dictionary<string, Dictionary<string, List<FPProItemData>>>>();
                                int usageNumberAttuale = -1;

                                foreach (FPProItemData itemUse in FpProDataList.Where(x => (x.readerType == readerType && x.classType == itemClass.classType && x.ExcludeFromDriverExport == 0)))
                                {
                                    if (itemUse.usage != usageNumberAttuale)
                                    {
                                        usageNumberAttuale = itemUse.usage;
                                        Dictionary<string, Dictionary<string, List<FPProItemData>>> dictUsage = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
                                        string strProfAttuale = string.Empty;

                                        foreach (FPProItemData itemProf in FpProDataList.Where(x => x.readerType == readerType && x.classType == itemClass.classType && x.usage == itemUse.usage && x.ExcludeFromDriverExport == 0))
                                        {
                                            Dictionary<string, List<FPProItemData>> dictThirdLevel = new Dictionary<string, List<FPProItemData>>();

                                            if (strProfAttuale != itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() + itemProf.usage.ToString())
                                            {
                                                int barID = -1;
                                                strProfAttuale = itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() + itemProf.usage.ToString();

                                                foreach (FPProItemData itemBar in FpProDataList.Where(x => x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.classType == itemClass.classType && x.usage == itemUse.usage && x.ExcludeFromDriverExport == 0))
                                                {
                                                    List<FPProItemData> dictFourthLevel = new List<FPProItemData>();
                                                    if (barID != itemBar.BarId)
                                                    {
                                                        barID = itemBar.BarId;
                                                        foreach (FPProItemData itemPath in FpProDataList.Where(x => x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.classType == itemClass.classType && x.BarId == itemBar.BarId && x.usage == itemUse.usage && x.ExcludeFromDriverExport == 0))
                                                        {
                                                            dictFourthLevel.Add(itemPath);
                                                        }
                                                        if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                                                        {
                                                            dictFourthLevel = dictFourthLevel.OrderBy(x => x.Values[indexValue]).ToList();
                                                        }
                                                        else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                                                        {
                                                            dictFourthLevel = dictFourthLevel.OrderByDescending(x => x.Values[indexValue]).ToList();
                                                        }

                                                        dictThirdLevel.Add(barID.ToString(), dictFourthLevel);
                                                    }
                                                }

                                                dictUsage.Add(strProfAttuale, dictThirdLevel);
                                            }
                                        }
                                        dictUsages.Add(usageNumberAttuale.ToString(), dictUsage);
                                    }
                                }
                                DictByClassUseOPTA.Add(strClasseAttuale, dictUsages);
                            }
                        }
                    }
                }
                else if (firstOrderType == ItemDataOrderType.ORDER_NONE || firstOrderType == ItemDataOrderType.ORDER_ITEM)
                {
                    if (secondOrderType == ItemDataOrderType.ORDER_UTIL)
                    {
                        string strProfAttuale = string.Empty;

                        foreach (FPProItemData itemProf in FpProDataList.Where(x => x.readerType == readerType && x.ExcludeFromDriverExport == 0))
                        {
                            if (strProfAttuale != itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString())
                            {
                                strProfAttuale = itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString();
                                Dictionary<string, Dictionary<string, List<FPProItemData>>> dictUsages = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
                                int barID = -1;

                                // Under each profile key the items are split into BarId runs, and
                                // each bar gets its own usage dictionary.
                                foreach (FPProItemData itemBar in FpProDataList.Where(x => x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.ExcludeFromDriverExport == 0))
                                {
                                    if (barID != itemBar.BarId)
                                    {
                                        Dictionary<string, List<FPProItemData>> dictUsage = new Dictionary<string, List<FPProItemData>>();
                                        barID = itemBar.BarId;
                                        // For each item of the bar, the inner loop takes only
                                        // items whose usage equals that of the item that opened
                                        // the bar, and strUsage admits just the first of them.
                                        // Each pass therefore yields a one-item list under that
                                        // usage key.
                                        foreach (FPProItemData itemPiece in FpProDataList.Where(x => x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.BarId == itemBar.BarId && x.ExcludeFromDriverExport == 0))
                                        {
                                            string strUsage = string.Empty;
                                            List<FPProItemData> dictFourthLevel = new List<FPProItemData>();
                                            foreach (FPProItemData itemPath in FpProDataList.Where(x => x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.BarId == itemBar.BarId && x.ExcludeFromDriverExport == 0 && x.usage == itemBar.usage))
                                            {
                                                if (strUsage != itemBar.usage.ToString())
                                                {
                                                    strUsage = itemBar.usage.ToString();
                                                    dictFourthLevel.Add(itemPath);
                                                }
                                            }

                                            if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                                            {
                                                dictFourthLevel = dictFourthLevel.OrderBy(x => x.Values[indexValue]).ToList();
                                            }
                                            else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                                            {
                                                dictFourthLevel = dictFourthLevel.OrderByDescending(x => x.Values[indexValue]).ToList();
                                            }

                                            if (dictFourthLevel.Count > 0)
                                            {
                                                // The indexer overwrites the entry left by earlier
                                                // passes over the same bar, where Add would throw on
                                                // the repeated usage key.
                                                dictUsage[strUsage] = dictFourthLevel;
                                            }
                                        }
                                        // Bar number as text keys the bar's usage dictionary under
                                        // the profile key.
                                        dictUsages.Add(barID.ToString(), dictUsage);
                                    }
                                }

                                DictByUseOPTA.Add(strProfAttuale, dictUsages);
                            }
                        }
                    }
                    else if (secondOrderType == ItemDataOrderType.ORDER_CODE)
                    {
                        // Code-only build: one entry per series-code-treatments run, each split
                        // into BarId runs holding that bar's items.
                        string strProfAttuale = string.Empty;

                        foreach (FPProItemData itemProf in FpProDataList.Where(x => x.readerType == readerType && x.ExcludeFromDriverExport == 0))
                        {
                            if (strProfAttuale != itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString())
                            {
                                strProfAttuale = itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString();
                                Dictionary<string, List<FPProItemData>> dictThirdLevel = new Dictionary<string, List<FPProItemData>>();
                                int barID = -1;

                                foreach (FPProItemData itemBar in FpProDataList.Where(x => x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.ExcludeFromDriverExport == 0))
                                {
                                    List<FPProItemData> dictFourthLevel = new List<FPProItemData>();
                                    if (barID != itemBar.BarId)
                                    {
                                        barID = itemBar.BarId;
                                        foreach (FPProItemData itemPath in FpProDataList.Where(x => x.readerType == readerType && x.series + x.code + x.externalTreatment.ToString() + x.internalTreatment.ToString() == itemProf.series + itemProf.code + itemProf.externalTreatment.ToString() + itemProf.internalTreatment.ToString() && x.BarId == itemBar.BarId && x.ExcludeFromDriverExport == 0))
                                        {
                                            dictFourthLevel.Add(itemPath);
                                        }

                                        if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                                        {
                                            dictFourthLevel = dictFourthLevel.OrderBy(x => x.Values[indexValue]).ToList();
                                        }
                                        else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                                        {
                                            dictFourthLevel = dictFourthLevel.OrderByDescending(x => x.Values[indexValue]).ToList();
                                        }
                                        dictThirdLevel.Add(barID.ToString(), dictFourthLevel);
                                    }
                                }

                                DictByCodeOPTA.Add(strProfAttuale, dictThirdLevel);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReloadDictionariesOPTA EXCEPTION - " + ex.Message);
            }
        }

        /// <summary>
        /// Saves the flagged files on a new thread and returns at once; no result or completion
        /// signal reaches the caller. As a background thread it doesn't keep the process alive, so
        /// a save still running when the process exits is cut short. The STA apartment is set
        /// before Start, the only point where it can be set.
        /// </summary>
        public void WriteAllItems()
        {
            Thread thWriteItems = new Thread(_WriteAllItems);
            thWriteItems.IsBackground = true;
            thWriteItems.SetApartmentState(ApartmentState.STA);
            thWriteItems.Start();
        }
        /// <summary>
        /// Writes straight to the job folder, over the files that were read, not to the temp
        /// copies. Each Write method logs and swallows its own errors, so this catch sees only
        /// failures in building the paths.
        /// </summary>
        private void _WriteAllItems()
        {
            try
            {

                // OPT and OPA are written together under one flag, as are LST and LSA below; the
                // second file of each pair is still attempted when the first failed, since each
                // write swallows its own errors.
                if (SaveOPTA == true)
                {
                    // write opt file here
                    string strOptPathDst = Path.Combine(_jobPath, _jobName, _jobName + ".OPT");
                    WriteOPTItems(strOptPathDst);

                    // write opa file here
                    string strOpaPathDst = Path.Combine(_jobPath,  _jobName,  _jobName + ".OPA");
                    WriteOPAItems(strOpaPathDst);
                }

                if (SaveLSTA == true)
                {
                    // write lst file here
                    string strLstPathDst = Path.Combine(_jobPath,  _jobName,  _jobName + ".LST");
                    WriteLSTItems(strLstPathDst);

                    // write lsa file here
                    string strLsaPathDst = Path.Combine(_jobPath,  _jobName,  _jobName + ".LSA");
                    WriteLSAItems(strLsaPathDst);
                }

                if (SaveFIT == true)
                {
                    string strFitPathSrc = Path.Combine(_jobPath, _jobName, _jobName + ".FIT");
                    WriteFITItems(strFitPathSrc);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("WriteItems EXCEPTION - " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the OPT reader's cycle cut count, taken from the OPT file only and never from
        /// OPA; 0 is returned if reading it throws.
        /// </summary>
        public long GetOptCycleCuts()
        {
            long nRet = 0;

            try
            {
                nRet = _fppOPT.OptCycleCut;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("GetOptCycleCuts EXCEPTION - " + ex.Message);
            }

            return nRet;
        }

        // in this section should set the FPProItemData list
        private void ReadOPTItems(string optFilePath)
        {
            try
            {
                // Points the OPT reader at the temp copy and loads it, advancing the shared bar
                // counter. Unlike the LST, LSA and FIT reads, a failure is rethrown, so ReadItems
                // reports the whole load as failed.
                _fppOPT.FileName = optFilePath;
                _fppOPT.LoadFile(ref myBarID);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReadOPTItems EXCEPTION - " + ex.Message);
                throw;
            }
        }

        private void ReadOPAItems(string opaFilePath)
        {
            try
            {
                // Same as the OPT read, with bar numbering continuing from the value the OPT load
                // left in myBarID.
                _fppOPA.FileName = opaFilePath;
                _fppOPA.LoadFile(ref myBarID);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReadOPAItems EXCEPTION - " + ex.Message);
                throw;
            }
        }

        // in this section should set the FPProItemData list
        private void ReadLSTItems(string lstFilePath)
        {
            try
            {
                // LST load errors are logged and swallowed, so ReadItems still appends whatever
                // the reader holds and can return true.
                _fppLST.FileName = lstFilePath;
                _fppLST.LoadFile();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReadLSTItems EXCEPTION - " + ex.Message);
            }
        }

        // in this section should set the FPProItemData list
        private void ReadLSAItems(string lsaFilePath)
        {
            try
            {
                // LSA load errors are logged and swallowed in the same way as LST.
                _fppLSA.FileName = lsaFilePath;
                _fppLSA.LoadFile();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReadLSAItems EXCEPTION - " + ex.Message);
            }
        }

        // in this section should set the FPProItemData list
        private void ReadFITItems(string fitFilePath)
        {
            try
            {
                // FIT load errors are logged and swallowed; the FIT load uses no bar counter.
                _fppFIT.FileName = fitFilePath;
                _fppFIT.LoadFile();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReadFITItems EXCEPTION - " + ex.Message);
            }
        }

        // should save the data from the FPProItemData list in the optFilePath file
        private void WriteOPTItems(string optFilePath)
        {
            try
            {
                // Writing repoints the reader's FileName at the job folder, so afterwards it no
                // longer refers to the temp copy. Errors are logged and not passed on, so
                // WriteAllItems can't tell that the save failed.
                _fppOPT.FileName = optFilePath;
                _fppOPT.SaveFile();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("WriteOPTItems EXCEPTION - " + ex.Message);
            }
        }

        // should save the data from the FPProItemData list in the opaFilePath file
        private void WriteOPAItems(string opaFilePath)
        {
            try
            {
                // Same as the OPT write, for the OPA reader and file.
                _fppOPA.FileName = opaFilePath;
                _fppOPA.SaveFile();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("WriteOPAItems EXCEPTION - " + ex.Message);
            }
        }

        // should save the data from the FPProItemData list in the lstFilePath file
        private void WriteLSTItems(string lstFilePath)
        {
            try
            {
                // Saves the LST reader's current contents, including any order set by
                // OrderLSTAPieceItems.
                _fppLST.FileName = lstFilePath;
                _fppLST.SaveFile();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("WriteLSTItems EXCEPTION - " + ex.Message);
            }
        }

        // should save the data from the FPProItemData list in the lsaFilePath file
        private void WriteLSAItems(string lsaFilePath)
        {
            try
            {
                // Saves the LSA reader's current contents, including any order set by
                // OrderLSTAPieceItems.
                _fppLSA.FileName = lsaFilePath;
                _fppLSA.SaveFile();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("WriteLSAItems EXCEPTION - " + ex.Message);
            }
        }

        // should save the data from the FPProItemData list in the fitFilePath file
        private void WriteFITItems(string fitFilePath)
        {
            try
            {
                // Saves the FIT reader's contents; nothing in this class reorders them first.
                _fppFIT.FileName = fitFilePath;
                _fppFIT.SaveFile();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("WriteFITItems EXCEPTION - " + ex.Message);
            }
        }

        // should change the positioning of the FPProItemData in the list
        public void OrderOPTAPieceItems(ItemDataOrderType firstOrderType, ItemDataOrderType secondOrderType, ItemDataOrderType thirdOrderType, int indexValue, FPReaderType readerType)
        {
            try
            {
                // Reorders the OPT or OPA reader's own data, not FpProDataList: profile headers by
                // the first item of their first bar, then items inside each bar by value, then
                // FpProDataList and the OPTA dictionaries are rebuilt. A profile with no bars or a
                // bar with no items makes BarHeaders[0].Items[0] throw; the sort is not assigned
                // and the catch logs it with nothing rebuilt.
                switch (firstOrderType)
                {
                    case ItemDataOrderType.ORDER_CLASS:
                        if (secondOrderType == ItemDataOrderType.ORDER_UTIL)
                        {
                            if (readerType == FPReaderType.R_OPTA)
                            {
                                // Class then usage. The colour keys used in the other orders are
                                // compared as their ToString text, so they sort as strings rather
                                // than as numbers.
                                _fppOPT.ProfHeaders = _fppOPT.ProfHeaders.OrderBy(x => x.BarHeaders[0].Items[0].classType).ThenBy(x => x.BarHeaders[0].Items[0].usage).ToList();
                            }
                            else if (readerType == FPReaderType.R_OPAA)
                            {
                                _fppOPA.ProfHeaders = _fppOPA.ProfHeaders.OrderBy(x => x.BarHeaders[0].Items[0].classType).ThenBy(x => x.BarHeaders[0].Items[0].usage).ToList();
                            }
                        }
                        else if (secondOrderType == ItemDataOrderType.ORDER_CODE)
                        {
                            if (readerType == FPReaderType.R_OPTA)
                            {
                                // Class, series, code, then the external and internal colour text.
                                _fppOPT.ProfHeaders = _fppOPT.ProfHeaders.OrderBy(x => x.BarHeaders[0].Items[0].classType).ThenBy(x => x.BarHeaders[0].Items[0].series).ThenBy(x => x.BarHeaders[0].Items[0].code).ThenBy(x => x.ExternalColor.ToString()).ThenBy(x => x.InternalColor.ToString()).ToList();
                            }
                            else if (readerType == FPReaderType.R_OPAA)
                            {
                                _fppOPA.ProfHeaders = _fppOPA.ProfHeaders.OrderBy(x => x.BarHeaders[0].Items[0].classType).ThenBy(x => x.BarHeaders[0].Items[0].series).ThenBy(x => x.BarHeaders[0].Items[0].code).ThenBy(x => x.ExternalColor.ToString()).ThenBy(x => x.InternalColor.ToString()).ToList();
                            }
                        }
                        break;
                    case ItemDataOrderType.ORDER_ITEM:
                        if (secondOrderType == ItemDataOrderType.ORDER_UTIL)
                        {
                            if (readerType == FPReaderType.R_OPTA)
                            {
                                // Usage leads, then series, code and the two colour texts, with no
                                // class level.
                                _fppOPT.ProfHeaders = _fppOPT.ProfHeaders.OrderBy(x => x.BarHeaders[0].Items[0].usage).ThenBy(x => x.BarHeaders[0].Items[0].series).ThenBy(x => x.BarHeaders[0].Items[0].code).ThenBy(x => x.ExternalColor.ToString()).ThenBy(x => x.InternalColor.ToString()).ToList();
                            }
                            else if (readerType == FPReaderType.R_OPAA)
                            {
                                _fppOPA.ProfHeaders = _fppOPA.ProfHeaders.OrderBy(x => x.BarHeaders[0].Items[0].usage).ThenBy(x => x.BarHeaders[0].Items[0].series).ThenBy(x => x.BarHeaders[0].Items[0].code).ThenBy(x => x.ExternalColor.ToString()).ThenBy(x => x.InternalColor.ToString()).ToList();
                            }
                        }
                        else if (secondOrderType == ItemDataOrderType.ORDER_CODE)
                        {
                            if (readerType == FPReaderType.R_OPTA)
                            {
                                _fppOPT.ProfHeaders = _fppOPT.ProfHeaders.OrderBy(x => x.BarHeaders[0].Items[0].series).ThenBy(x => x.BarHeaders[0].Items[0].code).ThenBy(x => x.ExternalColor.ToString()).ThenBy(x => x.InternalColor.ToString()).ToList();
                            }
                            else if (readerType == FPReaderType.R_OPAA)
                            {
                                _fppOPA.ProfHeaders = _fppOPA.ProfHeaders.OrderBy(x => x.BarHeaders[0].Items[0].series).ThenBy(x => x.BarHeaders[0].Items[0].code).ThenBy(x => x.ExternalColor.ToString()).ThenBy(x => x.InternalColor.ToString()).ToList();
                            }
                        }
                        break;
                }

                // Items inside every bar of every profile are then sorted by Values[indexValue]
                // rounded to two decimals: 1200.004 and 1199.996 both count as 1200.00 and keep
                // their earlier relative order, since OrderBy is stable.
                switch (thirdOrderType)
                {
                    case ItemDataOrderType.ORDER_LEN_DEC:
                        if (readerType == FPReaderType.R_OPTA)
                        {
                            foreach (Profile_Header profHeader in _fppOPT.ProfHeaders)
                            {
                                foreach (Bar_Header barHeader in profHeader.BarHeaders)
                                {
                                    barHeader.Items = barHeader.Items.OrderByDescending(x => Math.Round(x.Values[indexValue], 2)).ToList();
                                }
                            }
                        }
                        else if (readerType == FPReaderType.R_OPAA)
                        {
                            foreach (Profile_Header profHeader in _fppOPA.ProfHeaders)
                            {
                                foreach (Bar_Header barHeader in profHeader.BarHeaders)
                                {
                                    barHeader.Items = barHeader.Items.OrderByDescending(x => Math.Round(x.Values[indexValue], 2)).ToList();
                                }
                            }
                        }
                        break;
                    case ItemDataOrderType.ORDER_LEN_CRE:
                        if (readerType == FPReaderType.R_OPTA)
                        {
                            foreach (Profile_Header profHeader in _fppOPT.ProfHeaders)
                            {
                                foreach (Bar_Header barHeader in profHeader.BarHeaders)
                                {
                                    barHeader.Items = barHeader.Items.OrderBy(x => Math.Round(x.Values[indexValue], 2)).ToList();
                                }
                            }
                        }
                        else if (readerType == FPReaderType.R_OPAA)
                        {
                            foreach (Profile_Header profHeader in _fppOPA.ProfHeaders)
                            {
                                foreach (Bar_Header barHeader in profHeader.BarHeaders)
                                {
                                    barHeader.Items = barHeader.Items.OrderBy(x => Math.Round(x.Values[indexValue], 2)).ToList();
                                }
                            }
                        }
                        break;
                    // Bars alternate within each profile: the first descending, the second
                    // ascending, the third descending again. factor restarts at 0 for each
                    // profile, so every profile's first bar is descending.
                    case ItemDataOrderType.ORDER_LEN_BID:
                        if (readerType == FPReaderType.R_OPTA)
                        {
                            foreach (Profile_Header profHeader in _fppOPT.ProfHeaders)
                            {
                                int factor = 0;
                                foreach (Bar_Header barHeader in profHeader.BarHeaders)
                                {
                                    if (factor == 0)
                                    {
                                        barHeader.Items = barHeader.Items.OrderByDescending(x => Math.Round(x.Values[indexValue], 2)).ToList();
                                    }
                                    else
                                    {
                                        barHeader.Items = barHeader.Items.OrderBy(x => Math.Round(x.Values[indexValue], 2)).ToList();
                                    }
                                    if (factor == 0)
                                    {
                                        factor = 1;
                                    }
                                    else
                                    {
                                        factor = 0;
                                    }
                                }
                            }
                        }
                        else if (readerType == FPReaderType.R_OPAA)
                        {
                            foreach (Profile_Header profHeader in _fppOPA.ProfHeaders)
                            {
                                int factor = 0;
                                foreach (Bar_Header barHeader in profHeader.BarHeaders)
                                {
                                    if (factor == 0)
                                    {
                                        barHeader.Items = barHeader.Items.OrderByDescending(x => Math.Round(x.Values[indexValue], 2)).ToList();
                                    }
                                    else
                                    {
                                        barHeader.Items = barHeader.Items.OrderBy(x => Math.Round(x.Values[indexValue], 2)).ToList();
                                    }
                                    if (factor == 0)
                                    {
                                        factor = 1;
                                    }
                                    else
                                    {
                                        factor = 0;
                                    }
                                }
                            }
                        }
                        break;
                }

                // Pulls the re-sorted OPT and OPA items back into FpProDataList before grouping,
                // then empties all four OPTA dictionaries, since the rebuild uses Add and would
                // throw on keys left from an earlier build.
                ReloadOPTItems();

                DictByClassCodeOPTA.Clear();
                DictByClassUseOPTA.Clear();
                DictByCodeOPTA.Clear();
                DictByUseOPTA.Clear();

                ReloadDictionariesOPTA(firstOrderType, secondOrderType, thirdOrderType, readerType, indexValue);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("OrderOPTAPieceItems EXCEPTION - " + ex.Message);
            }
        }

        // should change the positioning of the FPProItemData in the list
        public void OrderLSTAPieceItems(ItemDataOrderType firstOrderType, ItemDataOrderType secondOrderType, ItemDataOrderType thirdOrderType, int indexValue, FPReaderType readerType, string LabelList="")
        {
            try
            {
                // Sorts the chosen LST or LSA reader's flat list on the keys below, with
                // Values[indexValue] last, then rebuilds FpProDataList and the LSTA dictionaries.
                // A reader type other than the two, or a combination not listed, leaves both lists
                // as they were but still rebuilds.
                if (firstOrderType == ItemDataOrderType.ORDER_ITEM)
                {
                    if (secondOrderType == ItemDataOrderType.ORDER_CODE)
                    {
                        if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                        {
                            if (readerType == FPReaderType.R_LSTA)
                            {
                                // Item and code: series, code, then external and internal
                                // treatment text, then value ascending. Two items of series S,
                                // code 10 with values 900 and 600 end up as 600 then 900.
                                _fppLST.LSTADataList = _fppLST.LSTADataList.OrderBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenBy(x => x.Values[indexValue]).ToList();
                            }
                            else if (readerType == FPReaderType.R_LSAA)
                            {
                                _fppLSA.LSTADataList = _fppLSA.LSTADataList.OrderBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenBy(x => x.Values[indexValue]).ToList();
                            }
                        }
                        else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                        {
                            if (readerType == FPReaderType.R_LSTA)
                            {
                                _fppLST.LSTADataList = _fppLST.LSTADataList.OrderBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenByDescending(x => x.Values[indexValue]).ToList();
                            }
                            else if (readerType == FPReaderType.R_LSAA)
                            {
                                _fppLSA.LSTADataList = _fppLSA.LSTADataList.OrderBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenByDescending(x => x.Values[indexValue]).ToList();
                            }
                        }
                    }
                    else if (secondOrderType == ItemDataOrderType.ORDER_UTIL)
                    {
                        if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                        {
                            if (readerType == FPReaderType.R_LSTA)
                            {
                                // Item and usage: usage leads, so all items of one usage lie
                                // together before series, code, treatments and value.
                                _fppLST.LSTADataList = _fppLST.LSTADataList.OrderBy(x => x.usage).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenBy(x => x.Values[indexValue]).ToList();
                            }
                            else if (readerType == FPReaderType.R_LSAA)
                            {
                                _fppLSA.LSTADataList = _fppLSA.LSTADataList.OrderBy(x => x.usage).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenBy(x => x.Values[indexValue]).ToList();
                            }
                        }
                        else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                        {
                            if (readerType == FPReaderType.R_LSTA)
                            {
                                _fppLST.LSTADataList = _fppLST.LSTADataList.OrderBy(x => x.usage).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenByDescending(x => x.Values[indexValue]).ToList();
                            }
                            else if (readerType == FPReaderType.R_LSAA)
                            {
                                _fppLSA.LSTADataList = _fppLSA.LSTADataList.OrderBy(x => x.usage).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenByDescending(x => x.Values[indexValue]).ToList();
                            }
                        }
                    }
                }
                else if (firstOrderType == ItemDataOrderType.ORDER_CLASS)
                {
                    if (secondOrderType == ItemDataOrderType.ORDER_CODE)
                    {
                        if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                        {
                            if (readerType == FPReaderType.R_LSTA)
                            {
                                // Class and code: class leads, then series, code, treatments and
                                // value.
                                _fppLST.LSTADataList = _fppLST.LSTADataList.OrderBy(x => x.classType).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenBy(x => x.Values[indexValue]).ToList();
                            }
                            else if (readerType == FPReaderType.R_LSAA)
                            {
                                _fppLSA.LSTADataList = _fppLSA.LSTADataList.OrderBy(x => x.classType).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenBy(x => x.Values[indexValue]).ToList();
                            }
                        }
                        else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                        {
                            if (readerType == FPReaderType.R_LSTA)
                            {
                                _fppLST.LSTADataList = _fppLST.LSTADataList.OrderBy(x => x.classType).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenByDescending(x => x.Values[indexValue]).ToList();
                            }
                            else if (readerType == FPReaderType.R_LSAA)
                            {
                                _fppLSA.LSTADataList = _fppLSA.LSTADataList.OrderBy(x => x.classType).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenByDescending(x => x.Values[indexValue]).ToList();
                            }
                        }
                    }
                    else if (secondOrderType == ItemDataOrderType.ORDER_UTIL)
                    {
                        if (thirdOrderType == ItemDataOrderType.ORDER_LEN_CRE)
                        {
                            if (readerType == FPReaderType.R_LSTA)
                            {
                                // Class and usage: class, then ElementType, then series, code,
                                // treatments and value.
                                _fppLST.LSTADataList = _fppLST.LSTADataList.OrderBy(x => x.classType).ThenBy(x => x.ElementType).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenBy(x => x.Values[indexValue]).ToList();
                            }
                            if (readerType == FPReaderType.R_LSAA)
                            {
                                _fppLSA.LSTADataList = _fppLSA.LSTADataList.OrderBy(x => x.classType).ThenBy(x => x.ElementType).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenBy(x => x.Values[indexValue]).ToList();
                            }
                        }
                        else if (thirdOrderType == ItemDataOrderType.ORDER_LEN_DEC)
                        {
                            if (readerType == FPReaderType.R_LSTA)
                            {
                                _fppLST.LSTADataList = _fppLST.LSTADataList.OrderBy(x => x.classType).ThenBy(x => x.ElementType).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenByDescending(x => x.Values[indexValue]).ToList();
                            }
                            if (readerType == FPReaderType.R_LSAA)
                            {
                                _fppLSA.LSTADataList = _fppLSA.LSTADataList.OrderBy(x => x.classType).ThenBy(x => x.ElementType).ThenBy(x => x.series).ThenBy(x => x.code).ThenBy(x => x.externalTreatment.ToString()).ThenBy(x => x.internalTreatment.ToString()).ThenByDescending(x => x.Values[indexValue]).ToList();
                            }
                        }
                    }
                }

                // ReloadItems refills FpProDataList from all five readers, which also undoes a
                // label filter left by an earlier ReloadDictionariesLSTA call; the filter is
                // applied again from LabelList in the call below.
                ReloadItems();

                // All four LSTA dictionaries are emptied before the rebuild, since the rebuild
                // uses Add and would throw on keys left from an earlier build.
                DictByClassCodeLSTA.Clear();
                DictByClassUseLSTA.Clear();
                DictByCodeLSTA.Clear();
                DictByUseLSTA.Clear();

                ReloadDictionariesLSTA(firstOrderType, secondOrderType, thirdOrderType, readerType, indexValue, LabelList);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("OrderLSTAPieceItems EXCEPTION - " + ex.Message);
            }
        }

        // should modify the data in the table and refresh the objects
        public void ReloadOPTItems()
        {
            try
            {
                // Lets both OPT-type readers refresh their item lists, then rebuilds FpProDataList
                // as every other item in its current order followed by the OPT items and then the
                // OPA items. The OPT and OPA items therefore end up last, where ReadItems put them
                // first: O1, L1, F1 becomes L1, F1, O1.
                _fppOPT.ReloadItems();
                _fppOPA.ReloadItems();

                List<FPProItemData> copyFPProItemData = new List<FPProItemData>();
                foreach (FPProItemData itemData in FpProDataList)
                {
                    if (itemData.readerType != FPReaderType.R_OPTA && itemData.readerType != FPReaderType.R_OPAA)
                    {
                        copyFPProItemData.Add(itemData);
                    }
                }

                copyFPProItemData.AddRange(_fppOPT.OPTADataList);
                copyFPProItemData.AddRange(_fppOPA.OPTADataList);

                FpProDataList.Clear();
                FpProDataList.AddRange(copyFPProItemData);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReloadOPTItems EXCEPTION - " + ex.Message);
            }
        }

        // write the file
        public void WriteTestFile()
        {
            // Dumps FpProDataList to the test CSV, replacing any earlier file. Non-FIT rows have
            // ten fields: item, series, code, external colour and description, internal colour and
            // description, Values[3], element type and reader type. FIT rows have five: series,
            // code, treatment colour and description, and reader type. A missing logs folder, or
            // an item with fewer than four values, throws and is logged.
            try
            {
                if (File.Exists(FILE_TEST_NAME))
                {
                    File.Delete(FILE_TEST_NAME);
                }

                // Opened in append mode, but the delete above means each run starts from an empty
                // file; flushing after every line keeps the rows already written if a later row
                // throws.
                StreamWriter sw = new StreamWriter(FILE_TEST_NAME, true);
                foreach (FPProItemData itemData in FpProDataList)
                {
                    string strLine = string.Empty;
                    if (itemData.readerType != FPReaderType.R_FITA)
                    {
                        strLine = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}", itemData.item.ToString(), itemData.series, itemData.code, itemData.externalTreatment.color, itemData.externalTreatment.description, itemData.internalTreatment.color, itemData.internalTreatment.description, itemData.Values[3].ToString(), itemData.ElementType.ToString(), itemData.readerType.ToString());
                    }
                    else
                    {
                        strLine = string.Format("{0},{1},{2},{3},{4}", itemData.series, itemData.code, itemData.treatment.color, itemData.treatment.description, itemData.readerType.ToString());
                    }
                    sw.WriteLine(strLine);
                    sw.Flush();
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("WriteTestFile EXCEPTION - " + ex.Message);
            }
        }
        
        /// <summary>
        /// Builds one JobItemData per &lt;job&gt;_jobrecord_*.XML file in the job folder, taking
        /// job-wide fields from &lt;job&gt;_header.XML and linking each record to the loaded items
        /// by item number. Nothing is read unless the header file exists. Variables go into
        /// VarItemsList and pictures into BMP files along the way. An exception in any record stops
        /// the loop and skips the final sort, keeping the records already added.
        /// </summary>
        public void ReadJobItemsData()
        {
            try
            {
                string strJobDescription = string.Empty;
                int designTime = 0;

                string strFile = Path.Combine(_jobPath, _jobName, _jobName + "_header.XML");
                if (File.Exists(strFile))
                {
                    var reader = new System.Xml.XmlTextReader(strFile);
                    while (reader.Read())
                    {
                        if (reader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            if (reader.Name == "FP_JOBHEADER")
                            {
                                // ReadFrom consumes the whole FP_JOBHEADER element and leaves the
                                // reader after it, so the loop goes on past it; a missing
                                // Description or DesignTime gives empty text or 0.
                                System.Xml.Linq.XElement el = System.Xml.Linq.XNode.ReadFrom(reader) as System.Xml.Linq.XElement;
                                strJobDescription = (el.Attribute("Description") != null ? el.Attribute("Description").Value : string.Empty);
                                designTime = (el.Attribute("DesignTime") != null ? Convert.ToInt32(el.Attribute("DesignTime").Value) : 0);
                            }
                        }
                    }
                    reader.Close();

                    List<System.Xml.Linq.XElement> listXElement = new List<System.Xml.Linq.XElement>();

                    string strRecord = Path.Combine(_jobPath, _jobName);
                    string strFilePattern = "";
                    DirectoryInfo dirInfo = new DirectoryInfo(strRecord);

                    // Both spellings of jobrecord are replaced below, so record file names in
                    // upper or lower case yield the same item number.
                    strFilePattern = _jobName + "_jobrecord_*.XML";
                    FileInfo[] fiJobRecords = dirInfo.GetFiles(strFilePattern);
                    foreach (FileInfo fiJobRecord in fiJobRecords)
                    {
                        listXElement.Clear();

                        JobItemData jobItem = new JobItemData();
                        jobItem.jobName = _jobName;
                        jobItem.jobDescription = strJobDescription;
                        jobItem.DesignTime = designTime;

                        // For job J1, the file J1_jobrecord_00000012.XML becomes
                        // J1_|_00000012.XML; splitting on '|' gives J1_ and _00000012.XML,
                        // splitting the second part on '_' gives an empty string and 00000012.XML,
                        // and stripping the extension leaves 12.
                        string[] strSplit = fiJobRecord.Name.Replace("JOBRECORD", "|").Replace("jobrecord", "|").Split('|');
                        char splitter = '_';
                        string[] strItem = strSplit[1].Split(splitter);
                        jobItem.item = Convert.ToInt32(strItem[1].Replace(".xml", "").Replace(".XML", ""));

                        System.Xml.XmlReader jobRecord = System.Xml.XmlReader.Create(fiJobRecord.FullName.ToString());
                        string commaSymbol = ",";

                        while (jobRecord.Read())
                        {
                            if (jobRecord.NodeType == System.Xml.XmlNodeType.Element)
                            {
                                if (jobRecord.Name == "FP_JOBRECORD")
                                {
                                    // Missing record attributes default to 0 or empty text.
                                    // Decimal values are parsed with the invariant culture, so 1.5
                                    // reads as one and a half under any system locale; a malformed
                                    // number throws and ends the loop over records.
                                    System.Xml.Linq.XElement el = System.Xml.Linq.XNode.ReadFrom(jobRecord) as System.Xml.Linq.XElement;
                                    jobItem.quantity = (el.Attribute("Multiply") != null ? Convert.ToInt32(el.Attribute("Multiply").Value) : 0);
                                    jobItem.Computed = (el.Attribute("Computed") != null ? Convert.ToInt32(el.Attribute("Computed").Value) : 0);
                                    jobItem.area = (el.Attribute("StyleArea") != null ? Convert.ToDouble(el.Attribute("StyleArea").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                                    jobItem.Weight = (el.Attribute("StyleWeight") != null ? Convert.ToDouble(el.Attribute("StyleWeight").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);

                                    string strLabel = (el.Attribute("Label") != null ? el.Attribute("Label").Value : string.Empty);
                                    // The first five characters of Label are dropped here. A
                                    // missing or shorter Label gives an empty label.
                                    jobItem.label = strLabel.Length >= 5 ? strLabel.Substring(5, strLabel.Length - 5) : string.Empty;

                                    jobItem.note = (el.Attribute("Text") != null ? el.Attribute("Text").Value : string.Empty);
                                    jobItem.Barrotillo = (el.Attribute("Barrotillo") != null ? Convert.ToInt32(el.Attribute("Barrotillo").Value) : 0);
                                    jobItem.Perimeter = (el.Attribute("StylePerimeter") != null ? Convert.ToDouble(el.Attribute("StylePerimeter").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                                    jobItem.location = (el.Attribute("Ubicazione") != null ? el.Attribute("Ubicazione").Value : string.Empty);

                                    int externalCounter = 0;
                                    int internalCounter = 0;
                                    int fittingsCounter = 0;
                                    int glassesCounter = 0;
                                    int panelsCounter = 0;

                                    // Descendants are visited in document order at every depth, so
                                    // a later element can overwrite a value set earlier, as
                                    // FP_CACHE_STAMPA does with Barrotillo.
                                    foreach (System.Xml.Linq.XElement el2 in el.Descendants())
                                    {
                                        if (el2.Name == "FP_DESCRIPTION" && string.IsNullOrEmpty(jobItem.description))
                                        {
                                            // The description is base64 text decoded with the
                                            // system's default encoding; once description holds
                                            // text, later FP_DESCRIPTION elements are ignored.
                                            jobItem.description = Encoding.Default.GetString(Convert.FromBase64String(el2.Value));
                                        }
                                        if (el2.Name == "FP_TREE")
                                        {
                                            // With several FP_TREE elements the last NameStr read
                                            // wins.
                                            jobItem.NameStr = (el2.Attribute("NameStr") != null ? el2.Attribute("NameStr").Value : string.Empty);
                                        }
                                        if (el2.Name == "FP_FACADE")
                                        {
                                            jobItem.isFacade = true;
                                        }
                                        if (el2.Name == "FP_TIMES")
                                        {
                                            jobItem.CompositionTime = (el2.Attribute("CompositionTime") != null ? Convert.ToDouble(el2.Attribute("CompositionTime").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                                            jobItem.cuttingTime = (el2.Attribute("CuttingTime") != null ? Convert.ToDouble(el2.Attribute("CuttingTime").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                                            jobItem.machiningTime = (el2.Attribute("MachiningTime") != null ? Convert.ToDouble(el2.Attribute("MachiningTime").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                                            jobItem.mountingTime = (el2.Attribute("MountingTime") != null ? Convert.ToDouble(el2.Attribute("MountingTime").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                                            jobItem.placingTime = (el2.Attribute("PlacingTime") != null ? Convert.ToDouble(el2.Attribute("PlacingTime").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                                        }
                                        if (el2.Name == "FP_EXTERNALCOLOR")
                                        {
                                            externalCounter++;
                                            if (externalCounter > 1 && jobItem.externalTreatment != "")
                                            {
                                                jobItem.externalTreatment = jobItem.externalTreatment + "+";
                                            }
                                            // Each colour element adds Type, Code and Description
                                            // separated by comma and space, and from the second
                                            // element on a '+' goes first: T, C, D followed by T2,
                                            // C2, D2 gives T, C, D+T2, C2, D2. A missing Type or
                                            // Code leaves just its comma, as in , C, D.
                                            jobItem.externalTreatment = jobItem.externalTreatment + (el2.Attribute("Type") != null ? el2.Attribute("Type").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Code") != null ? el2.Attribute("Code").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Description") != null ? el2.Attribute("Description").Value : "");
                                        }
                                        if (el2.Name == "FP_INTERNALCOLOR")
                                        {
                                            internalCounter++;
                                            if (internalCounter > 1 && jobItem.internalTreatment != "")
                                            {
                                                jobItem.internalTreatment = jobItem.internalTreatment + "+";
                                            }
                                            jobItem.internalTreatment = jobItem.internalTreatment + (el2.Attribute("Type") != null ? el2.Attribute("Type").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Code") != null ? el2.Attribute("Code").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Description") != null ? el2.Attribute("Description").Value : "");
                                        }
                                        if (el2.Name == "FP_FITTINGSCOLOR")
                                        {
                                            fittingsCounter++;
                                            if (fittingsCounter > 1 && jobItem.fitTreatment != "")
                                            {
                                                jobItem.fitTreatment = jobItem.fitTreatment + "+";
                                            }
                                            jobItem.fitTreatment = jobItem.fitTreatment + (el2.Attribute("Type") != null ? el2.Attribute("Type").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Code") != null ? el2.Attribute("Code").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Description") != null ? el2.Attribute("Description").Value : "");
                                        }
                                        if (el2.Name == "FP_GLASSESCOLOR")
                                        {
                                            glassesCounter++;
                                            if (glassesCounter > 1 && jobItem.glassTreatment != "")
                                            {
                                                jobItem.glassTreatment += "+";
                                            }
                                            jobItem.glassTreatment = jobItem.glassTreatment + (el2.Attribute("Type") != null ? el2.Attribute("Type").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Code") != null ? el2.Attribute("Code").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Description") != null ? el2.Attribute("Description").Value : "");
                                        }
                                        if (el2.Name == "FP_PANELSCOLOR")
                                        {
                                            panelsCounter++;
                                            if (panelsCounter > 1 && jobItem.panelTreatment != "")
                                            {
                                                jobItem.panelTreatment += "+";
                                            }
                                            jobItem.panelTreatment = jobItem.panelTreatment + (el2.Attribute("Type") != null ? el2.Attribute("Type").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Code") != null ? el2.Attribute("Code").Value + commaSymbol : commaSymbol) + " " + (el2.Attribute("Description") != null ? el2.Attribute("Description").Value : "");
                                        }
                                        if (el2.Name == "FP_PATH_VERTEX")
                                        {
                                            // Vertices are kept and measured after the record file
                                            // is closed; the list is cleared at the start of each
                                            // record.
                                            listXElement.Add((System.Xml.Linq.XElement)el2);
                                        }
                                        if (el2.Name == "FP_VAR")
                                        {
                                            VarItemData varItem = new VarItemData();
                                            varItem.jobName = _jobName;
                                            varItem.item = jobItem.item;
                                            varItem.jobDescription = strJobDescription;
                                            // The variable's label keeps all its characters,
                                            // unlike jobItem.label, which is why the constructor
                                            // drops the first five characters before matching
                                            // variables.
                                            varItem.label = (el.Attribute("Label") != null ? el.Attribute("Label").Value : string.Empty);
                                            varItem.varDescription = (el2.Attribute("Description") != null ? el2.Attribute("Description").Value : string.Empty);
                                            varItem.varName = (el2.Attribute("VarName") != null ? el2.Attribute("VarName").Value : string.Empty);
                                            varItem.varUsed = (el2.Attribute("Used") != null ? Convert.ToInt32(el2.Attribute("Used").Value) : 0);
                                            varItem.varValue = (el2.Attribute("VarValue") != null ? Convert.ToDouble(el2.Attribute("VarValue").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);

                                            VarItemsList.Add(varItem);
                                        }
                                        if (el2.Name == "picture")
                                        {
                                            using(MemoryStream stream = new MemoryStream(Convert.FromBase64String(el2.Value)))
                                            {
                                                using (var bitmap = new System.Drawing.Bitmap(stream))
                                                {
                                                    // An embedded picture is decoded from base64 and
                                                    // saved under the bitmap folder as the item number
                                                    // padded to eight digits: item 12 gives
                                                    // 00000012.BMP.
                                                    string bmpFilePath = Path.Combine(_bmpPath, jobItem.item.ToString("00000000") + ".BMP");
                                                    bitmap.Save(bmpFilePath);
                                                }                                                
                                            }
                                        }
                                        if (el2.Name == "FP_CACHE_STAMPA")
                                        {
                                            // This replaces the record's Barrotillo attribute read
                                            // earlier: YES gives 1, and any other value or a
                                            // missing attribute gives 0.
                                            if (el2.Attribute("ContainsBarrotillo") != null)
                                                jobItem.Barrotillo = el2.Attribute("ContainsBarrotillo").Value == "YES" ? 1 : 0;
                                            else
                                                jobItem.Barrotillo = 0;
                                        }
                                    }
                                }
                            }
                        }

                        jobRecord.Close();

                        // Bounds start at 0.0, so the origin always lies inside the box: vertices
                        // with x from 100 to 500 give xMin 0 and a length of 500. With no vertices
                        // both length and height are 0.
                        double xMin = 0.0, xMax = 0.0;
                        double yMin = 0.0, yMax = 0.0;
                        for (int count = 0; count < listXElement.Count; count++)
                        {
                            double x = 0.0, y = 0.0;
                            x = (listXElement[count].Attribute("x") != null ? Convert.ToDouble(listXElement[count].Attribute("x").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                            y = (listXElement[count].Attribute("y") != null ? Convert.ToDouble(listXElement[count].Attribute("y").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                            var bulge = (listXElement[count].Attribute("bulge") != null ? Convert.ToDouble(listXElement[count].Attribute("bulge").Value, CultureInfo.InvariantCulture.NumberFormat) : 0);
                            var isVirtual = (listXElement[count].Attribute("IsVirtual") != null ? Convert.ToInt32(listXElement[count].Attribute("IsVirtual").Value) : 0);
                            if (x < xMin) xMin = x;
                            if (y < yMin) yMin = y;
                            if (x > xMax) xMax = x;
                            if (y > yMax) yMax = y;
                        }
                        jobItem.length = Math.Abs(xMax - xMin);
                        jobItem.height = Math.Abs(yMax - yMin);

                        // The OPT and OPA lists are handed over whole, not filtered by item; the
                        // LST, LSA and FIT lists below hold only this item's entries.
                        jobItem.OPTList = _fppOPT.OPTADataList;
                        jobItem.OPAList = _fppOPA.OPTADataList;
                        jobItem.LSAList = _fppLSA.LSTADataList.Where(x => x.readerType == FPReaderType.R_LSAA && x.item == jobItem.item).ToList();
                        jobItem.LSTList = _fppLST.LSTADataList.Where(x => x.readerType == FPReaderType.R_LSTA && x.item == jobItem.item).ToList();
                        // R_LLLA items from each list reader are appended after the R_LSAA or
                        // R_LSTA ones; GLSList takes R_GLSA items and PANList R_PANA items from
                        // both readers, LST first.
                        jobItem.LSAList.AddRange(_fppLSA.LSTADataList.Where(x => x.readerType == FPReaderType.R_LLLA && x.item == jobItem.item).ToList());
                        jobItem.LSTList.AddRange(_fppLST.LSTADataList.Where(x => x.readerType == FPReaderType.R_LLLA && x.item == jobItem.item).ToList());
                        jobItem.FITList = _fppFIT.FITDataList.Where(x => x.item == jobItem.item).ToList();
                        jobItem.GLSList.AddRange(_fppLST.LSTADataList.Where(x => x.readerType == FPReaderType.R_GLSA && x.item == jobItem.item).ToList());
                        jobItem.GLSList.AddRange(_fppLSA.LSTADataList.Where(x => x.readerType == FPReaderType.R_GLSA && x.item == jobItem.item).ToList());
                        jobItem.PANList.AddRange(_fppLST.LSTADataList.Where(x => x.readerType == FPReaderType.R_PANA && x.item == jobItem.item).ToList());
                        jobItem.PANList.AddRange(_fppLSA.LSTADataList.Where(x => x.readerType == FPReaderType.R_PANA && x.item == jobItem.item).ToList());
                        // MACList takes every item of this record with AppliedMachinings above 0
                        // from both readers, whatever its reader type, so an item here can also
                        // appear in LSTList, LSAList, GLSList or PANList.
                        jobItem.MACList.AddRange(_fppLST.LSTADataList.Where(x => x.AppliedMachinings > 0 && x.item == jobItem.item).ToList());
                        jobItem.MACList.AddRange(_fppLSA.LSTADataList.Where(x => x.AppliedMachinings > 0 && x.item == jobItem.item).ToList());
                        // VarItemsList already holds this record's variables as well as earlier
                        // ones, so filtering by item number picks out this record's entries.
                        jobItem.VARList = VarItemsList.Where(x => x.item == jobItem.item).ToList();

                        JobItemsList.Add(jobItem);
                    }
                }

                // Records are sorted by item number because the order in which GetFiles returns
                // the record files is not guaranteed.
                JobItemsList = JobItemsList.OrderBy(x => x.item).ToList();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("ReadJobItemsData EXCEPTION - " + ex.Message);
            }
        }
    }
}
