/*
 * Builds a machining list for a set of jobs as one C1 print-document table, and adds that table to
 * the document body once construction ends. The constructor does all the work. It reads layout
 * options and loads printable classes from the database. It groups each job's machining items by
 * barcode plus item number, and optionally by class and by element type, then sorts them by code
 * and length. Finally it calls RenderLst or RenderLstByClass. Those walkers share a currRows row
 * cursor by ref: each profile block reserves a row, draws piece and machining rows under it, and
 * fills the reserved row with a RenderProfile summary when the dxf file (or usage) changes. The
 * totals gathered on the way feed the per-class counters, TitleMessage and a closing configuration
 * line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

using C1.C1Preview;

using DorraLor.Core.FPPro;
using BrareRel;
using FppTranslator;

using DorraLor.FpPro.Dal_m.BL;

using DorraLor.FpReport.Config;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.Wpf.CC;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// The report is this single table, created by base(1, 9) and grown by the render methods as
    /// they insert rows. Nested RenderTables are placed into its cells for class headers, angle
    /// templates, counters and profile summaries.
    /// </summary>
    public class RenderMachiningsList : RenderTable
    {
        /// <summary>
        /// Manual and extra kinds are negative, unknown is 0, general kinds run 1 to 13 plus 99,
        /// and facade kinds run 100 to 107 with 104 skipped. The code in this file does not go
        /// through this enum: it compares MachiningType with the raw value -1, which is the value
        /// of Manual_MAN.
        /// </summary>
        public enum MachiningTypeEnum
        {
            Manual_MAN = -1,
            Manual_LDT = -2,
            Manual_JOINT = -3,
            Unknown = 0,
            EasyMac_TFix = 1,
            EasyMac_Handle = 2,
            EasyMac_Drain = 3,
            EasyMac_CornerJoint = 4,
            EasyMac_AdjBlock = 5,
            EasyMac_Hinge = 6,
            EasyMac_Lock = 7,
            EasyMac_SideCut = 8,
            EasyMac_Ventilation = 9,
            EasyMac_LockingPoint = 10,
            EasyMac_CentralOverlap = 11,
            EasyMac_Reinforcement = 12,
            EasyMac_SideArm = 13,        
            EasyMac_Others = 99,
            EasyMac_Facade_MlnAnch = 100,
            EasyMac_Facade_PreFix = 101,
            EasyMac_Facade_DrnSht = 102,
            EasyMac_Facade_TFix = 103,
            EasyMac_Facade_Drain = 105,
            EasyMac_Facade_UnitAnch = 106,
            EasyMac_Facade_OthersForUnit = 107,

            Extra_MAICOWIN = -100,
            Extra_SIEGENIA_TOLF = -101,
            Extra_GU_ENGINE = -102,
            Extra_MGBA = -103,
            Extra_AGBNG=-104,
        }

        /// <summary>
        /// Stays empty unless the header flag is set and at least one piece was counted;
        /// UpdateReportTitle then writes it at the end of rendering.
        /// </summary>
        public string TitleMessage = string.Empty;
        
        /// <summary>
        /// The jobs passed to the constructor. RenderByProfInfoData looks a job up by item number
        /// here to turn a total quantity into pieces per job.
        /// </summary>
        List<JobItemInfo> _jobItems;
        /// <summary>
        /// Supplies every option read in this class: check boxes, radio buttons, value-array
        /// indexes and the machining quota function. Its btnMacLst button is also hidden and shown
        /// from here.
        /// </summary>
        MainMenuExp _mainMenuExp;

        /// <summary>
        /// Maps a code key (barcode plus three-digit item) to its items, filled in sorted order
        /// when class grouping is off.
        /// </summary>
        Dictionary<string, List<FPProItemData>> _dctLstGroupedByCode = new Dictionary<string, List<FPProItemData>>();
        /// <summary>
        /// Maps class name to an inner map of code key to items, filled in sorted order when class
        /// grouping is on.
        /// </summary>
        Dictionary<string, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByClassTypeByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
        /// <summary>
        /// Maps class name to ElementType to code key to items. It is filled only when class
        /// grouping is on and sorting by utilization is selected.
        /// </summary>
        Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>> _dctLstGroupedByClassTypeByUse = new Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>>();
        /// <summary>
        /// Maps ElementType to code key to items. It is filled only when class grouping is off and
        /// sorting by utilization is selected.
        /// </summary>
        Dictionary<int, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByUse = new Dictionary<int, Dictionary<string, List<FPProItemData>>>();

        /// <summary>
        /// The printable-class records loaded in the constructor and searched by
        /// CheckIfClassIsPrintable. A class missing from this list counts as printable.
        /// </summary>
        List<GruppiStampaInfo> _lstPrintableClass;

        /// <summary>
        /// The regular font size and line width from the RENDERMACHININGLIST page options, used for
        /// every text cell and for each profile summary.
        /// </summary>
        int _currentRegularFontSize;
        int _currentRegularLineWidth;

        /// <summary>
        /// Set from the first-page body height when the report starts on page zero, otherwise from
        /// the default-page height, and then passed by ref through the render methods.
        /// </summary>
        int _defaultTempHeight;
        int _bodyHDefaultPage;

        /// <summary>
        /// Written by RenderByClassInfo for each class and read right after it to decide whether
        /// that class table starts a new page.
        /// </summary>
        bool _pgBroken;

        /// <summary>
        /// The machine name of the first piece in the last job whose list had any items; shown in
        /// brackets in TitleMessage.
        /// </summary>
        string CurrentMachine = "";

        /// <summary>
        /// When false, the report title is left untouched, and the NUMERO_3 column may show pieces
        /// per job instead of the total quantity.
        /// </summary>
        bool _header = true;

        /// <summary>
        /// Sets up no data and no rows. Fields keep their initializers, so _lstPrintableClass and
        /// _mainMenuExp stay null.
        /// </summary>
        public RenderMachiningsList() { }

        /// <summary>
        /// The entire report is built here, in this order: options, database, grouping, sorting,
        /// optional use grouping, rendering, and finally adding this table to doc. Each step reads
        /// the state left by the one before it.
        /// </summary>
        public RenderMachiningsList(C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp, bool header = true, double deltaHeader = 0)
            : base(1, 9)
        {
            _header = header;
            string profReportName = "RENDERMACHININGLIST";
            string tabReportName = "PAGEOPTIONS";
            // Page options are looked up by report name and section name. The same report name is
            // used for the column and table settings read later.
            DrawPageOptions opt = DorraLor.FpReport.Config.ConfigRead.ReadPageDrawOpt(profReportName, tabReportName);
            
            _currentRegularFontSize = opt.pageFontSize;
            _currentRegularLineWidth = opt.pageLineDrawWidth;

            _mainMenuExp = mainMenuExp;
            // Hidden at the start of each build. CheckIfClassIsPrintable shows it again as soon as
            // a class is skipped as non-printable.
            _mainMenuExp.btnMacLst.Visibility = Visibility.Hidden;
            
            _jobItems = jobItems;

            // Uses the default connection string unless the configured database type is MySQL, in
            // which case the MySQL one replaces it.
            string cs = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)DorraLor.FpPro.Dal_m.ConfigHelper.DBType.DB_MYSQL)
            {
                cs = FPPDbConnIni.FPProMySql.ConnectionString;
            }

            // The query handler must be initialised with the chosen connection before
            // GetAllPrintableClass can query the database.
            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(cs, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            _lstPrintableClass = DorraLor.FpPro.Dal_m.QueryHandler.GetAllPrintableClass();
            
            // Gives the table white separator grid lines and the shared report width, and lets
            // rows grow to fit their content.
            base.Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;
            base.Width = FppUtility.RepWidth;
            base.RowSizingMode = TableSizingModeEnum.SizeIfRequired;
            base.Style.Padding.Top = 1;

            _bodyHDefaultPage = Template.Default(doc).BodyHeightDefaultPage;

            // Temporary, unsorted groupings shared by all jobs. The sorted copies are built from
            // them in the field dictionaries below.
            Dictionary<string, Dictionary<string, List<FPProItemData>>> dctLstGroupedByClassByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
            Dictionary<string, List<FPProItemData>> lstGroupedByCode = new Dictionary<string, List<FPProItemData>>();

            foreach (JobItemInfo job in _jobItems)
            {
                // Builds the key from the barcode plus the item padded to three digits, so barcode
                // "B7" with item 12 gives "B7012". Items with the same key from one job form one
                // group.
                var groupedByCode = from lst in job.MACList group lst by lst.barCode + string.Format("{0:D03}", lst.item);

                // The class check box decides the structure: grouping by class first, or a single
                // flat map of code keys.
                if (_mainMenuExp.chkPrintProfilesByClassMac.IsChecked == true)
                {
                    GroupByProfClass(dctLstGroupedByClassByCode, groupedByCode);
                }
                else
                {
                    foreach (var prof in groupedByCode)
                    {
                        // A key already seen in an earlier job is extended rather than added
                        // again, so one code can gather items from several jobs.
                        if (lstGroupedByCode.ContainsKey(prof.Key))
                        {
                            lstGroupedByCode[prof.Key].AddRange(prof);
                        }
                        else
                        {
                            lstGroupedByCode.Add(prof.Key, prof.ToList<FPProItemData>());
                        }
                    }
                }
                // groupedByCode is a deferred query, so Count and ElementAt enumerate it again.
                // Each job that has items overwrites CurrentMachine, so the last such job decides
                // it.
                if (groupedByCode.Count() > 0)
                {
                    CurrentMachine = groupedByCode.ElementAt(0).ElementAt(0).MachineName;
                }
            }
            
            // Both branches sort by the first item's code. Length, read from Values at the
            // machining-list length index, breaks ties in ascending order here and in descending
            // order in the else branch.
            if (_mainMenuExp.rdbSortAscendingMac.IsChecked == true)
            {
                if (mainMenuExp.chkPrintProfilesByClassMac.IsChecked == true)
                {
                    foreach (KeyValuePair<string, Dictionary<string, List<FPProItemData>>> lstGroupedByClassByCode in dctLstGroupedByClassByCode)
                    {
                        Dictionary<string, List<FPProItemData>> orderedDictByCode = new Dictionary<string, List<FPProItemData>>();
                        // For example, groups with codes "A" at 900 and 1200 and code "B" at 500
                        // come out as A 900, A 1200, B 500. Each class is sorted on its own, and
                        // the result is added to a fresh dictionary in that order.
                        foreach (var item in lstGroupedByClassByCode.Value.OrderBy((lst) => lst.Value.ElementAt(0).code).ThenBy((lngth) => lngth.Value.ElementAt(0).Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.MachiningsList)]).ToList())
                        {
                            orderedDictByCode.Add(item.Key, item.Value.ToList());
                        }
                        _dctLstGroupedByClassTypeByCode.Add(lstGroupedByClassByCode.Key, orderedDictByCode);
                    }
                }
                else
                {
                    // Entries are added in sorted sequence. Rendering later enumerates this
                    // dictionary, so the printed order follows that insertion order.
                    foreach (var item in lstGroupedByCode.OrderBy((lst) => lst.Value.ElementAt(0).code).ThenBy((lngth) => lngth.Value.ElementAt(0).Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.MachiningsList)]).ToList())
                    {
                        _dctLstGroupedByCode.Add(item.Key, item.Value.ToList());
                    }
                }
            }
            else
            {
                if (mainMenuExp.chkPrintProfilesByClassMac.IsChecked == true)
                {
                    foreach (KeyValuePair<string, Dictionary<string, List<FPProItemData>>> lstGroupedByClassByCode in dctLstGroupedByClassByCode)
                    {
                        Dictionary<string, List<FPProItemData>> orderedDictByCode = new Dictionary<string, List<FPProItemData>>();
                        // Same as the ascending case, except that within one code the longest
                        // group comes first.
                        foreach (var item in lstGroupedByClassByCode.Value.OrderBy((lst) => lst.Value.ElementAt(0).code).ThenByDescending((lngth) => lngth.Value.ElementAt(0).Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.MachiningsList)]).ToList())
                        {
                            orderedDictByCode.Add(item.Key, item.Value.ToList());
                        }
                        _dctLstGroupedByClassTypeByCode.Add(lstGroupedByClassByCode.Key, orderedDictByCode);
                    }
                }
                else
                {
                    foreach (var item in lstGroupedByCode.OrderBy((lst) => lst.Value.ElementAt(0).code).ThenByDescending((lngth) => lngth.Value.ElementAt(0).Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.MachiningsList)]).ToList())
                    {
                        _dctLstGroupedByCode.Add(item.Key, item.Value.ToList());
                    }
                }
            }

            // Use grouping is built from the already sorted code maps. Within each ElementType,
            // the codes therefore keep the code and length order chosen above.
            if (_mainMenuExp.rdbSortByUilizationMac.IsChecked == true)
            {
                if (_mainMenuExp.chkPrintProfilesByClassMac.IsChecked == true)
                {
                    foreach (KeyValuePair<string, Dictionary<string, List<FPProItemData>>> item in _dctLstGroupedByClassTypeByCode)
                    {
                        Dictionary<int, Dictionary<string, List<FPProItemData>>> orderedDictByUse = new Dictionary<int, Dictionary<string, List<FPProItemData>>>();

                        foreach (KeyValuePair<string, List<FPProItemData>> lstProf in item.Value)
                        {
                            // Each class gets its own ElementType map, so the same element type in
                            // two classes ends up in separate blocks.
                            GroupByUse(lstProf.Key, orderedDictByUse, lstProf.Value);
                        }

                        _dctLstGroupedByClassTypeByUse.Add(item.Key, orderedDictByUse);
                    }
                }
                else
                {
                    // _dctLstGroupedByCode stays filled here as well. RenderLst decides from the
                    // radio buttons which of the two maps it prints.
                    foreach (KeyValuePair<string, List<FPProItemData>> item in _dctLstGroupedByCode)
                    {
                        GroupByUse(item.Key, _dctLstGroupedByUse, item.Value);
                    }
                }
            }

            // The first report page can have a different body height from later pages, so the page
            // counter kept by RendererCutList picks which template height applies.
            if (RendererCutList.CurrentRepPageNumber == 0)
            {
                _defaultTempHeight = Template.Default(doc).BodyHeightFirstPage;
            }
            else 
            {
                _defaultTempHeight = Template.Default(doc).BodyHeightDefaultPage;
            }

            // Row cursor shared by ref with all render methods. Each method inserts a row at
            // ++currRows before writing to it, and leaves the cursor on the last row it touched.
            int currRows = 0;
            
            if (_mainMenuExp.chkPrintProfilesByClassMac.IsChecked == true)
            {
                RenderLstByClass(ref _defaultTempHeight, ref currRows);
            }
            else 
            {
                RenderLst(ref _defaultTempHeight, ref currRows);
            }

            // Added only after every row has been filled, so the document receives the finished
            // table.
            doc.Body.Children.Add(this);
        }

        /// <summary>
        /// Merges one job's code groups into a class, then code key, then items map. The class of a
        /// group's first item decides where the whole group goes. A class or key seen in an earlier
        /// job is extended; a new one gets a fresh entry.
        /// </summary>
        private void GroupByProfClass(Dictionary<string, Dictionary<string, List<FPProItemData>>> dcLstGroupedByClassByCode, System.Collections.Generic.IEnumerable<System.Linq.IGrouping<string, FPProItemData>> groupedByProfCode) 
        {
            foreach (var prof in groupedByProfCode)
            {
                Dictionary<string, List<FPProItemData>> lstGroupedByCode = new Dictionary<string, List<FPProItemData>>();
                // A class not seen before falls to the else branch, which creates its inner map
                // with this first group.
                if (dcLstGroupedByClassByCode.TryGetValue(prof.ToList()[0].classe, out lstGroupedByCode))
                {
                    List<FPProItemData> lstProf = new List<FPProItemData>();
                    // The lookup and new entries both use the raw key, so a group that is already
                    // stored is found again and extended.
                    if (lstGroupedByCode.TryGetValue(prof.Key, out lstProf))
                    {
                        lstProf.AddRange(prof);
                    }
                    else
                    {
                        lstProf = new List<FPProItemData>();
                        lstProf.AddRange(prof);
                        lstGroupedByCode.Add(prof.Key, lstProf);
                    }
                }
                else
                {
                    lstGroupedByCode = new Dictionary<string, List<FPProItemData>>();

                    lstGroupedByCode.Add(prof.Key, prof.ToList<FPProItemData>());
                    dcLstGroupedByClassByCode.Add(prof.ToList<FPProItemData>()[0].classe, lstGroupedByCode);
                }
            }
        }
                
        /// <summary>
        /// Renders the non-class layout. It prints either the flat code map, when sorting by code,
        /// or each ElementType block in turn, when sorting by utilization. If any pieces were
        /// counted, it then updates the title and appends the configuration line.
        /// </summary>
        private void RenderLst(ref int defaultTempHeight, ref int currRows, int listFlow = 0)
        {
            int totPieces = 0;

            // Sorting by code only prints when the code map has entries. Otherwise the by-use map
            // is tried, and only when the utilization option is selected.
            if (_dctLstGroupedByCode.Count > 0 && _mainMenuExp.rdbSortByCodeMac.IsChecked.Value)
            {
                RenderProfInfoByCodeOrByUse(_dctLstGroupedByCode, ref defaultTempHeight, ref totPieces, ref currRows);
            }
            else if (_dctLstGroupedByUse.Count > 0)
            {
                if (_mainMenuExp.rdbSortByUilizationMac.IsChecked.Value)
                {
                    foreach (var dcLstByUse in _dctLstGroupedByUse)
                    {
                        RenderProfInfoByCodeOrByUse(dcLstByUse.Value, ref defaultTempHeight, ref totPieces, ref currRows);
                    }
                }
            }
       
            // When no piece was counted, no title is set and no configuration line is appended.
            if (totPieces > 0)
            {
                if (_header)
                {
                    UpdateReportTitle(totPieces);
                }

                // Opens a fresh row for AddCurrConfigInfo, which returns the cursor it leaves
                // behind.
                base.Rows.Insert(++currRows);
                currRows = AddCurrConfigInfo(currRows);
            }
            
        }

        /// <summary>
        /// With CurrentMachine "M1" and 12 pieces, the title is the LISTA_LAVORAZIONI text, then
        /// "[M1] - 12", then the PEZZI_2 text.
        /// </summary>
        private void UpdateReportTitle(int totPieces) 
        {
            TitleMessage = string.Format("{0} [{1}] - {2} {3}", FppTranslatorMsg.GetValue("LISTA_LAVORAZIONI", ""), CurrentMachine, totPieces.ToString(), FppTranslatorMsg.GetValue("PEZZI_2", ""));
        }

        /// <summary>
        /// Prints one block per code key and one summary per run of entries that share a dxf file.
        /// When the dxf file changes, the totals of the run just ended go into the row reserved at
        /// its start. For example, codes with the same dxf and first-item quantities 2 and 3 share
        /// one reserved row, whose final summary shows 5 pieces. The totals also add into
        /// totPieces, which the caller uses for the title.
        /// </summary>
        private void RenderProfInfoByCodeOrByUse(Dictionary<string, List<FPProItemData>> dctLstProf, ref int defaultTempHeight, ref int totPieces, ref int currRows)
        {
            int totClasses = 0;
            int totLngth = 0;

            double totWeight = 0;

            int profInfoIndex = 0;
            bool showHeader = true;

            // Reads the first entry up front, so the dictionary must not be empty; both callers
            // pass only non-empty maps.
            FPProItemData lst = dctLstProf.ElementAt(0).Value[0];
            // A blank item to compare against, so the first entry's dxf file is compared with a
            // fresh object rather than with an earlier block.
            FPProItemData prevProf = new FPProItemData();

            foreach (var item in dctLstProf)
            {
                lst = item.Value[0];
                // A new dxf run closes the previous one only after a placeholder row exists
                // (profInfoIndex above zero). On the first entry there is nothing to close.
                if (lst.dxfFile.CompareTo(prevProf.dxfFile) != 0)
                {
                    if (profInfoIndex > 0)
                    {
                        // Setting showHeader again makes the next RenderByProfInfo call reserve a
                        // new placeholder row for the new run.
                        showHeader = true;
                        Drawings.RenderProfileStructData data = new DorraLor.FpReport.Reports.Drawings.RenderProfileStructData()
                        {
                            currentRegularLineWidth = _currentRegularLineWidth,
                            totNumbPieces = totClasses,
                            totLength = totLngth,
                            dxfFile = prevProf.dxfFile,
                            ProfileMirroring = prevProf.ProfileMirroring,
                            usage = prevProf.usage,
                            series = prevProf.series,
                            code = prevProf.code,
                            externalTreatment = prevProf.externalTreatment,
                            internalTreatment = prevProf.internalTreatment,
                            Description = prevProf.Description,
                            totWeight = totWeight
                        };
                        Drawings.RenderProfile renderProfile = new Drawings.RenderProfile(data, "RENDERMACHININGLIST", "RENDERPROFILE");
                        // Puts the summary into the row reserved earlier and spans it across every
                        // column, so it sits above the rows that were drawn under it.
                        base.Cells[profInfoIndex, 0].RenderObject = renderProfile;
                        base.Cells[profInfoIndex, 0].SpanCols = base.Cols.Count;
                        totClasses = 0;
                        totLngth = 0;
                        totWeight = 0;
                    }
                }

                // Entries of a class marked non-printable draw nothing and add nothing to the
                // totals. They still become prevProf and clear showHeader below.
                if (CheckIfClassIsPrintable(lst.classe))
                {
                    int totMacNameLav = 0;
                    bool setBackColor = false;
                    double regWeight = 0;
                    int totMachSingleProf = 0;

                    RenderByProfInfo(ref defaultTempHeight, ref currRows, ref profInfoIndex, showHeader);

                    // Only the first item of a code group draws the piece row and the machining
                    // header. Every item draws its own machining rows, so the pieces, length and
                    // weight counted come from the first item only.
                    foreach (var itm in item.Value)
                    {
                        if (totMacNameLav == 0)
                        {
                            RenderByProfInfoData(ref defaultTempHeight, ref currRows, ref setBackColor, ref regWeight, ref totMachSingleProf, itm, ref totPieces);
                            RenderByMacInfo(ref defaultTempHeight, ref currRows);
                        }
                        RenderMacInfo(ref defaultTempHeight, ref currRows, ref setBackColor, itm);

                        totMacNameLav++;
                    }
                    // Despite its name, totClasses sums the first item's quantity of each code in
                    // the current dxf run.
                    totClasses += lst.quantity;
                    totLngth += totMachSingleProf;
                    totWeight += regWeight;
                }

                showHeader = false;
                prevProf = lst;
            }
            // Closes the last run, using lst, the first item of the final entry, and writing into
            // the last reserved row. It is skipped if no printable entry added a quantity.
            if (totClasses > 0)
            {
                Drawings.RenderProfileStructData data = new DorraLor.FpReport.Reports.Drawings.RenderProfileStructData()
                {
                    currentRegularLineWidth = _currentRegularLineWidth,
                    totNumbPieces = totClasses,
                    totLength = totLngth,
                    dxfFile = lst.dxfFile,
                    ProfileMirroring = lst.ProfileMirroring,
                    usage = lst.usage,
                    series = lst.series,
                    code = lst.code,
                    externalTreatment = lst.externalTreatment,
                    internalTreatment = lst.internalTreatment,
                    Description = lst.Description,
                    totWeight = totWeight
                };

                Drawings.RenderProfile renderProfile = new Drawings.RenderProfile(data, "RENDERMACHININGLIST", "RENDERPROFILE");
                base.Cells[profInfoIndex, 0].RenderObject = renderProfile;
                base.Cells[profInfoIndex, 0].SpanCols = base.Cols.Count;
            }  
        }

        /// <summary>
        /// Returns false only when the class is found in the printable list and marked not
        /// printable; in that case btnMacLst is also made visible. An unknown class name returns
        /// true.
        /// </summary>
        private bool CheckIfClassIsPrintable(string profileClassName)
        {
            GruppiStampaInfo info;
            _mainMenuExp.ListPrintableClasses(profileClassName);
            info = _lstPrintableClass.Find((grpStmpInfo) => grpStmpInfo.ClassName == profileClassName);
            if (info != null)
            {
                if (!info.IsPrintable)
                {
                    _mainMenuExp.btnMacLst.Visibility = Visibility.Visible;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Splits one code's items by ElementType and files them under profCode in the map for that
        /// type, creating the type's entry the first time it appears. Each caller passes code keys
        /// taken from one dictionary, so Add never meets the same code twice within a type.
        /// </summary>
        private void GroupByUse(string profCode, Dictionary<int, Dictionary<string, List<FPProItemData>>> dctLstGroupedByUse, List<FPProItemData> lstProf) 
        {
            var groupedByUse = lstProf.GroupBy(use => use.ElementType);
            foreach (var use in groupedByUse)
            {
                Dictionary<string, List<FPProItemData>> dctLstGroupedByCode = new Dictionary<string, List<FPProItemData>>();

                // For a type already present, the out variable is the stored inner map, so the Add
                // below extends it in place.
                if (!dctLstGroupedByUse.TryGetValue(use.Key, out dctLstGroupedByCode))
                {
                    Dictionary<string, List<FPProItemData>> orderedDictByCode = new Dictionary<string, List<FPProItemData>>();
                    orderedDictByCode.Add(profCode, use.ToList());

                    dctLstGroupedByUse.Add(use.Key, orderedDictByCode);
                }
                else
                {
                    dctLstGroupedByCode.Add(profCode, use.ToList());
                }
            }
        }
        
        /// <summary>
        /// Renders the class layout. Each printable class gets a spacer row, a class header table,
        /// and then its code blocks. Those come from the code map when sorting by code, or from the
        /// ElementType map when sorting by utilization. The piece count and weight of each class go
        /// into its header row, and the grand total drives the title and configuration line.
        /// </summary>
        private void RenderLstByClass(ref int defaultTempHeight, ref int currRows, int listFlow = 0)
        {
            // Nothing at all is drawn, not even the configuration line, when both class maps are
            // empty.
            if (_dctLstGroupedByClassTypeByCode.Count > 0 || _dctLstGroupedByClassTypeByUse.Count > 0)
            {
                int totPieces = 0;
                // Counts class headers drawn during this call. RenderByClassInfo reads it to tell
                // the first class from the later ones, which may start on a new page.
                int totClasses = 0;
                if (_mainMenuExp.rdbSortByCodeMac.IsChecked.Value)
                {
                    foreach (KeyValuePair<string, Dictionary<string, List<FPProItemData>>> lstByClassType in _dctLstGroupedByClassTypeByCode)
                    {
                        // A non-printable class is skipped entirely: it has no header, no rows and
                        // adds nothing to totPieces.
                        if (CheckIfClassIsPrintable(lstByClassType.Key))
                        {
                            int profInfoIndex = 0;
                            int totLngth = 0;
                            double totWeight = 0;
                            int profInfoIndexTotPieces = 0;
                            bool showProf = true;

                            KeyValuePair<string, List<FPProItemData>> firstCode = lstByClassType.Value.ElementAt(0);
                            FPProItemData lst = firstCode.Value[0];
                            FPProItemData prevProf = new FPProItemData();

                            string classTypeName = lstByClassType.Key;

                            // Holds the row index of the class header returned by
                            // RenderByClassInfo. That row always lies at least two rows below the
                            // starting cursor, so zero means the header has not been drawn yet.
                            int totPiecesByClass = 0;
                            int totMacNameLavByClass = 0;
                            double totWeightByClass = 0;

                            foreach (KeyValuePair<string, List<FPProItemData>> byCode in lstByClassType.Value)
                            {
                                // Runs once per class. It inserts a row holding a blank spacer,
                                // adds one more row, and places the class header two rows below
                                // the old cursor. For example, with currRows 10 the spacer sits in
                                // row 10 and the header in row 12.
                                if (totPiecesByClass == 0)
                                {
                                    base.Rows.Insert(currRows);
                                    base.Cells[currRows, 0].Text = " ";
                                    currRows++;
                                    base.Rows.Count = base.Rows.Count + 1;
                                    base.Rows.Insert(++currRows);
                                    RenderTable byClass = RenderByClassInfo(ref defaultTempHeight, ref currRows, ref totClasses, classTypeName, out totPiecesByClass, out totMacNameLavByClass);
                                    // totClasses has just been incremented and is at least one, so
                                    // the page break depends only on _pgBroken. With the
                                    // separate-page option set, every class after the first starts
                                    // a new page.
                                    if (_pgBroken && totClasses > 0)
                                    {
                                        byClass.BreakBefore = BreakEnum.Page;
                                    }
                                    base.Cells[currRows, 0].RenderObject = byClass;
                                    base.Cells[currRows, 0].SpanCols = base.Cols.Count;
                                }

                                lst = byCode.Value[0];

                                // In the by-code branch, only a change of dxf file closes the
                                // current summary run. Runs do not carry over between classes,
                                // because profInfoIndex and the totals restart for each class.
                                if (lst.dxfFile.CompareTo(prevProf.dxfFile) != 0)
                                {
                                    if (profInfoIndex > 0)
                                    {
                                        showProf = true;
                                        Drawings.RenderProfileStructData renderProfData = new DorraLor.FpReport.Reports.Drawings.RenderProfileStructData()
                                        {
                                            currentRegularLineWidth = _currentRegularLineWidth,
                                            totNumbPieces = profInfoIndexTotPieces,
                                            totLength = totLngth,
                                            dxfFile = prevProf.dxfFile,
                                            ProfileMirroring = prevProf.ProfileMirroring,
                                            usage = prevProf.usage,
                                            series = prevProf.series,
                                            code = prevProf.code,
                                            externalTreatment = prevProf.externalTreatment,
                                            internalTreatment = prevProf.internalTreatment,
                                            Description = prevProf.Description,
                                            totWeight = totWeight
                                        };
                                        Drawings.RenderProfile renderProfile = new Drawings.RenderProfile(renderProfData, "RENDERMACHININGLIST", "RENDERPROFILE");
                                        base.Cells[profInfoIndex, 0].RenderObject = renderProfile;
                                        base.Cells[profInfoIndex, 0].SpanCols = base.Cols.Count;

                                        profInfoIndexTotPieces = 0;
                                        totLngth = 0;
                                        totWeight = 0;
                                    }
                                }

                                int totMacNameLav = 0;
                                bool setBackColor = false;
                                double regWeight = 0;
                                int totMachSingleProf = 0;

                                RenderByProfInfo(ref defaultTempHeight, ref currRows, ref profInfoIndex, showProf);

                                foreach (var itm in byCode.Value)
                                {
                                    if (totMacNameLav == 0)
                                    {
                                        // The class piece counter is passed where
                                        // RenderByProfInfoData adds quantities, so it collects the
                                        // first item's quantity of every code in this class.
                                        RenderByProfInfoData(ref defaultTempHeight, ref currRows, ref setBackColor, ref regWeight, ref totMachSingleProf, itm, ref totMacNameLavByClass);
                                        RenderByMacInfo(ref defaultTempHeight, ref currRows);
                                    }
                                    RenderMacInfo(ref defaultTempHeight, ref currRows, ref setBackColor, itm);

                                    totMacNameLav++;
                                }
                                profInfoIndexTotPieces += lst.quantity;
                                totLngth += totMachSingleProf;
                                totWeight += regWeight;

                                showProf = false;
                                prevProf = lst;


                                // The class weight keeps growing across dxf runs, while totWeight
                                // is reset at each run boundary for the summaries.
                                totWeightByClass += regWeight;
                            }

                            //aggiorno i contatori
                            UpdatePiecesCountAnWeightInfo(totPiecesByClass, totMacNameLavByClass, MeasurementUnits.FormatMass(totWeightByClass, true, 1, 1));

                            // The class piece count is added to the report total, which decides
                            // the title and whether the configuration line is shown.
                            totPieces += totMacNameLavByClass;

                            // Closes the last dxf run of the class into its reserved row.
                            if (profInfoIndexTotPieces > 0)
                            {
                                Drawings.RenderProfileStructData renderProfData = new DorraLor.FpReport.Reports.Drawings.RenderProfileStructData()
                                {
                                    currentRegularLineWidth = _currentRegularLineWidth,
                                    totNumbPieces = profInfoIndexTotPieces,
                                    totLength = totLngth,
                                    dxfFile = prevProf.dxfFile,
                                    ProfileMirroring = prevProf.ProfileMirroring,
                                    usage = prevProf.usage,
                                    series = prevProf.series,
                                    code = prevProf.code,
                                    externalTreatment = prevProf.externalTreatment,
                                    internalTreatment = prevProf.internalTreatment,
                                    Description = prevProf.Description,
                                    totWeight = totWeight
                                };
                                Drawings.RenderProfile renderProfile = new Drawings.RenderProfile(renderProfData, "RENDERMACHININGLIST", "RENDERPROFILE");
                                base.Cells[profInfoIndex, 0].RenderObject = renderProfile;
                                base.Cells[profInfoIndex, 0].SpanCols = base.Cols.Count;
                            }
                        }
                    }
                }
                else if (_mainMenuExp.rdbSortByUilizationMac.IsChecked == true)
                {
                    // Same flow as the by-code branch, but each class is walked ElementType by
                    // ElementType, and each type's codes in order.
                    foreach (KeyValuePair<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>> lstGroupedByClassTypeByUse in _dctLstGroupedByClassTypeByUse)
                    {
                        if (CheckIfClassIsPrintable(lstGroupedByClassTypeByUse.Key))
                        {
                            int profInfoIndex = 0;
                            int totLngth = 0;
                            double totWeight = 0;
                            int profInfoIndexTotPieces = 0;
                            bool showProf = true;

                            // The first item of the first type's first code seeds lst. The class
                            // map is non-empty because GroupByUse only creates types that have
                            // items.
                            KeyValuePair<int, Dictionary<string, List<FPProItemData>>> firstKeyVal = lstGroupedByClassTypeByUse.Value.ElementAt(0);
                            KeyValuePair<string, List<FPProItemData>> lstData = firstKeyVal.Value.ElementAt(0);

                            FPProItemData lst = lstData.Value[0];
                            FPProItemData prevProf = new FPProItemData();

                            string classTypeName = lstGroupedByClassTypeByUse.Key;

                            int totPiecesByClass = 0;
                            // Here totMacNameLav is the class piece counter, reset by
                            // RenderByClassInfo through its out parameter, and not a per-code
                            // counter.
                            int totMacNameLav = 0;
                            double totWeightByClass = 0;

                            foreach (KeyValuePair<int, Dictionary<string, List<FPProItemData>>> byUse in lstGroupedByClassTypeByUse.Value)
                            {
                                foreach (KeyValuePair<string, List<FPProItemData>> byCode in byUse.Value)
                                {
                                    if (totPiecesByClass == 0)
                                    {
                                        base.Rows.Insert(currRows);
                                        base.Cells[currRows, 0].Text = " ";
                                        currRows++;
                                        base.Rows.Count = base.Rows.Count + 1;
                                        base.Rows.Insert(++currRows);
                                        RenderTable byClass = RenderByClassInfo(ref defaultTempHeight, ref currRows, ref totClasses, classTypeName, out totPiecesByClass, out totMacNameLav);
                                        if (_pgBroken && totClasses > 0)
                                        {
                                            byClass.BreakBefore = BreakEnum.Page;
                                        }
                                        base.Cells[currRows, 0].RenderObject = byClass;
                                        base.Cells[currRows, 0].SpanCols = base.Cols.Count;
                                    }

                                    lst = byCode.Value[0];

                                    // A summary run ends on a change of dxf file or of usage, so
                                    // one drawing can get separate summaries per usage.
                                    if (lst.dxfFile.CompareTo(prevProf.dxfFile) != 0 || lst.usage != prevProf.usage)
                                    {
                                        if (profInfoIndex > 0)
                                        {
                                            showProf = true;
                                            Drawings.RenderProfileStructData renderProfData = new DorraLor.FpReport.Reports.Drawings.RenderProfileStructData()
                                            {
                                                currentRegularLineWidth = _currentRegularLineWidth,
                                                totNumbPieces = profInfoIndexTotPieces,
                                                totLength = totLngth,
                                                dxfFile = prevProf.dxfFile,
                                                ProfileMirroring = prevProf.ProfileMirroring,
                                                usage = prevProf.usage,
                                                series = prevProf.series,
                                                code = prevProf.code,
                                                externalTreatment = prevProf.externalTreatment,
                                                internalTreatment = prevProf.internalTreatment,
                                                Description = prevProf.Description,
                                                totWeight = totWeight
                                            };
                                            Drawings.RenderProfile renderProfile = new Drawings.RenderProfile(renderProfData, "RENDERMACHININGLIST", "RENDERPROFILE");
                                            base.Cells[profInfoIndex, 0].RenderObject = renderProfile;
                                            base.Cells[profInfoIndex, 0].SpanCols = base.Cols.Count;
                                            profInfoIndexTotPieces = 0;
                                            totLngth = 0;
                                            totWeight = 0;
                                        }
                                    }

                                    int totMacNameLavByCode = 0;
                                    bool setBackColor = false;
                                    double regWeight = 0;
                                    int totMachSingleProf = 0;

                                    RenderByProfInfo(ref defaultTempHeight, ref currRows, ref profInfoIndex, showProf);

                                    foreach (var itm in byCode.Value)
                                    {
                                        if (totMacNameLavByCode == 0)
                                        {
                                            // Accumulates into the class piece counter, just like
                                            // the by-code branch.
                                            RenderByProfInfoData(ref defaultTempHeight, ref currRows, ref setBackColor, ref regWeight, ref totMachSingleProf, itm, ref totMacNameLav);
                                            RenderByMacInfo(ref defaultTempHeight, ref currRows);
                                        }
                                        RenderMacInfo(ref defaultTempHeight, ref currRows, ref setBackColor, itm);

                                        totMacNameLavByCode++;
                                    }
                                    profInfoIndexTotPieces += lst.quantity;
                                    totLngth += totMachSingleProf;
                                    totWeight += regWeight;

                                    showProf = false;
                                    prevProf = lst;


                                    totWeightByClass += regWeight;
                                }
                            }

                            //aggiorno i contatori
                            UpdatePiecesCountAnWeightInfo(totPiecesByClass, totMacNameLav, MeasurementUnits.FormatMass(totWeightByClass, true, 1, 1));

                            // Adds the class pieces to the grand total, after the class header
                            // counters have been written.
                            totPieces += totMacNameLav;

                            // Closes the last run of this class.
                            if (profInfoIndexTotPieces > 0)
                            {
                                Drawings.RenderProfileStructData renderProfData = new DorraLor.FpReport.Reports.Drawings.RenderProfileStructData()
                                {
                                    currentRegularLineWidth = _currentRegularLineWidth,
                                    totNumbPieces = profInfoIndexTotPieces,
                                    totLength = totLngth,
                                    dxfFile = prevProf.dxfFile,
                                    ProfileMirroring = prevProf.ProfileMirroring,
                                    usage = prevProf.usage,
                                    series = prevProf.series,
                                    code = prevProf.code,
                                    externalTreatment = prevProf.externalTreatment,
                                    internalTreatment = prevProf.internalTreatment,
                                    Description = prevProf.Description,
                                    totWeight = totWeight
                                };
                                Drawings.RenderProfile renderProfile = new Drawings.RenderProfile(renderProfData, "RENDERMACHININGLIST", "RENDERPROFILE");
                                base.Cells[profInfoIndex, 0].RenderObject = renderProfile;
                                base.Cells[profInfoIndex, 0].SpanCols = base.Cols.Count;
                            }
                        }
                    }
                }

                // The title and configuration line come after all classes, and only if at least
                // one piece was counted.
                if (totPieces > 0)
                {
                    if (_header)
                    {
                        UpdateReportTitle(totPieces);
                    }
                    base.Rows.Insert(++currRows);
                    currRows = AddCurrConfigInfo(currRows);
                }
            }
        }

        /// <summary>
        /// Builds a one-row, seven-column table showing the piece count and, in class mode, the
        /// formatted weight. It places that table in column 3 of the given row, spanning four
        /// columns. Its only caller passes the class header row index and runs in class mode.
        /// </summary>
        private void UpdatePiecesCountAnWeightInfo(int currRowsPiece, int totPieces, string totWeight) 
        {
            RenderTable rndTable = new RenderTable(1, 7);

            if (_mainMenuExp.chkPrintProfilesByClassMac.IsChecked == true)
            {
                FppUtility.RepStyle.SetBoldCellStyle(rndTable.Cells[0, 4], string.Format("{0}", FppTranslatorMsg.GetValue("PESO_TOTALE_2", ":")), false, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 6], totWeight, false, true, _currentRegularFontSize); ;
            }
            FppUtility.RepStyle.SetBoldCellStyle(rndTable.Cells[0, 0], FppTranslatorMsg.GetValue("NUMERO_PEZZI", ""), false, AlignHorzEnum.Center, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 2], totPieces.ToString(), false, true, _currentRegularFontSize);

            
            // currRowsPiece is a row index, the class header row recorded by RenderByClassInfo,
            // and not a count.
            base.Cells[currRowsPiece, 3].SpanCols = 4;
            base.Cells[currRowsPiece, 3].RenderObject = rndTable;
        }

        /// <summary>
        /// Writes one row per machining of one item, reading the MACLISTTABLE column layout from
        /// configuration on each call. Each machining fills the current row and then inserts the
        /// next one, so the call ends with an empty row under the cursor.
        /// </summary>
        private void RenderMacInfo(ref int defaultTempHeight, ref int currRows, ref bool setBackColor, FPProItemData prof)
        {
            List<ColumnDetailExtended> lstColExtended;
            TableDrawCUTL tabData;

            string profReportName = "RENDERMACHININGLIST";
            string tabReportName = "MACLISTTABLE";

            lstColExtended = ConfigRead.ReadColDataExt(profReportName, tabReportName);
            tabData = ConfigRead.ReadTabDataCUTL(profReportName, tabReportName);

            // The two toggles cancel out when alternation is on, so the first row keeps the colour
            // flag it came in with. With alternation off the flag is cleared. In both cases it
            // still flips after each machining row.
            setBackColor = !setBackColor;
            base.Rows.Insert(++currRows);

            if (tabData.tabAlternateColor)
            {
                setBackColor = !setBackColor;
            }
            else
            {
                setBackColor = false;
            }
            
            // Machinings are printed in order of their quota, as computed by GetMacQuota for each
            // one's own mirroring.
            foreach (var lav in prof.Machinings.OrderBy((q) => _mainMenuExp.GetMacQuota(q, q.ProfileMirroring)).ToList())
            {
                foreach (ColumnDetailExtended data in lstColExtended)
                {
                    base.Cells[currRows, data.col].SpanCols = data.spanCol;
                    string phrase = string.Empty;
                    bool visible = data.isVisible;

                    switch (data.title)
                    {
                        case "LAVORAZIONI":
                            phrase = lav.Name.ToString();
                            break;
                        // Machinings flagged NeedQuote 1 show their formatted quota. All others
                        // show the translated ASSOLUTA word in parentheses.
                        case "QUOTA":
                            if (lav.NeedQuote == 1)
                            {
                                phrase = MeasurementUnits.FormatDistance(_mainMenuExp.GetMacQuota(lav, lav.ProfileMirroring), true, false, 2, 3, false, false);
                            }
                            else
                            {
                                phrase = "(" + FppTranslatorMsg.GetValue("ASSOLUTA", "") + ")";
                            }
                            break;
                        // A MachiningType of -1 prints the translated MANUALE word. Otherwise the
                        // machining's machine is shown, followed by the item's MachineNameLav in
                        // brackets when that name is non-empty and different. A "~" is added when
                        // the mirroring also differs, for example "M2 - [M1~]".
                        case "MACCHINA":
                            if (lav.MachiningType != -1)
                            {
                                if (prof.MachineNameLav.Length > 0 && prof.MachineNameLav.CompareTo(lav.MachineName) != 0)
                                {
                                    if (prof.ProfileMirroringLav != lav.ProfileMirroring)
                                    {
                                        phrase = lav.MachineName + " - [" + prof.MachineNameLav + "~]";
                                    }
                                    else
                                    {
                                        phrase = lav.MachineName + " - [" + prof.MachineNameLav + "]";
                                    }
                                }
                                else
                                {
                                    phrase = lav.MachineName;
                                }
                            }
                            else
                            {
                                phrase = "(" + FppTranslatorMsg.GetValue("MANUALE", "") + ")";
                            }
                            break;
                        // Non-manual machinings that need a quota also show their variable name in
                        // parentheses after the description.
                        case "DESCR":
                            if (lav.MachiningType != -1)
                            {
                                if (lav.NeedQuote == 1)
                                {
                                    phrase = lav.Description + " (" + lav.VarName + ")";
                                }
                                else
                                {
                                    phrase = lav.Description;
                                }
                            }
                            else
                            {
                                phrase = lav.Description;
                            }
                            break;
                    }

                    // Hidden columns get no text or style, but their span and borders are still
                    // set below.
                    if (visible)
                    {
                        if (data.isBold)
                        {
                            FppUtility.RepStyle.SetBoldCellStyle(base.Cells[currRows, data.col], phrase, true, AlignHorzEnum.Left, _currentRegularFontSize, setBackColor);
                        }
                        else
                        {
                            FppUtility.RepStyle.SetCellStyle(base.Cells[currRows, data.col], phrase, true, setBackColor, _currentRegularFontSize);
                        }
                    }

                    if (tabData.tabShowGrid)
                    {
                        base.Cells[currRows, data.col].Style.Borders.All = LineDef.Default;
                    }
                    else
                    {
                        base.Cells[currRows, data.col].Style.Borders.All = LineDef.Empty;
                    }
                }

                setBackColor = !setBackColor;
                base.Rows.Insert(++currRows);
            }
        }

        /// <summary>
        /// Writes the piece row for one item using the MACPROFLISTTABLE layout. It then adds the
        /// item's weight, quantity and truncated length to the caller's running totals, passed by
        /// ref. Only the first item of each code group reaches this method.
        /// </summary>
        private void RenderByProfInfoData(ref int defaultTempHeight, ref int currRows, ref bool setBackColor, ref double totWeight, ref int totLength,  FPProItemData lst, ref int totPieces)
        {
            List<ColumnDetailExtended> lstColExtended;
            TableDrawCUTL tabData;

            string profReportName = "RENDERMACHININGLIST";
            string tabReportName = "MACPROFLISTTABLE";

            lstColExtended = ConfigRead.ReadColDataExt(profReportName, tabReportName);
            tabData = ConfigRead.ReadTabDataCUTL(profReportName, tabReportName);

            // Same colour-flag handling as RenderMacInfo: with alternation on, the row keeps the
            // incoming flag; otherwise the flag is cleared.
            setBackColor = !setBackColor;
            base.Rows.Insert(++currRows);
            base.Rows[currRows].Height = tabData.tabRowHeight;

            if (tabData.tabAlternateColor)
            {
                setBackColor = !setBackColor;
            }
            else
            {
                setBackColor = false;
            }

            var regFs = _currentRegularFontSize;
            base.Rows[currRows].Height = tabData.tabRowHeight;

            foreach (ColumnDetailExtended data in lstColExtended)
            {
                base.Cells[currRows, data.col].SpanCols = data.spanCol;
                string phrase = string.Empty;
                bool visible = data.isVisible;

                switch (data.title)
                {
                    case "PEZZO":
                        phrase = FppUtility.ConvertNewId(lst.barCode);
                        break;
                    case "NUMERO_3":
                        // In the pieces-per-job mode, and without header, the total quantity is
                        // divided by the matching job's quantity using integer division. For
                        // example, 6 pieces over a job quantity of 2 prints 3.
                        if (_mainMenuExp.rdbMPIRs.IsChecked.Value && !_header)
                        {
                            var job = _jobItems.Find(x => x.item == lst.item);
                            int numPieces = lst.quantity / job.quantity;
                            phrase = numPieces.ToString();
                        }
                        else
                        {
                            phrase = lst.quantity.ToString();
                        }
                        break;
                    case "MISURA":
                        // A negative length after rounding to two decimals prints the translated
                        // NO_DATA text instead of a distance.
                        double lngth = Math.Round(lst.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.MachiningsList)], 2);
                        if (lngth < 0)
                        {
                            phrase = FppTranslatorMsg.GetValue("NO_DATA", "");
                        }
                        else
                        {
                            phrase = MeasurementUnits.FormatDistance(lngth, true, false, 1, 3, false, false);
                        }
                        break;
                    case "QT":
                        // Reads the value at the index that GetValuesIdx_QuotaTroncatrice gives,
                        // rounds it to two decimals and formats it as a distance.
                        phrase = MeasurementUnits.FormatDistance(Math.Round(lst.Values[_mainMenuExp.GetValuesIdx_QuotaTroncatrice(MainMenuExp.ValuesIdxType.MachiningsList)],2), true, false, 1, 3, false, false);
                        break;
                    case "ANGOLO":
                        // The left and right angle indexes depend on the item's mirroring. The two
                        // angles are drawn by a small nested template table instead of plain text.
                        double angSx = lst.Values[_mainMenuExp.GetValuesIdx_AngoloSx(MainMenuExp.ValuesIdxType.MachiningsList, lst.ProfileMirroring)];
                        double angDx = lst.Values[_mainMenuExp.GetValuesIdx_AngoloDx(MainMenuExp.ValuesIdxType.MachiningsList, lst.ProfileMirroring)];
                        RenderTable rndAngTemplate = new RenderTable(1, 3);
                        Drawings.DrawingUtils.RenderAngTemplate(ref rndAngTemplate, 40, 5, regFs, angSx, angDx, true, setBackColor, _mainMenuExp.chkManualMachine.IsChecked.Value);
                        base.Cells[currRows, data.col].RenderObject = rndAngTemplate;
                        base.Cells[currRows, data.col].CellStyle.FontBold = data.isBold;
                        // Turns off the plain-text styling below, because the cell already holds
                        // the angle template.
                        visible = false;
                        break;
                    case "VOCE_2":
                        phrase = lst.item.ToString();
                        break;
                    case "LAVORAZIONI":
                        phrase = lst.AppliedMachinings.ToString();
                        break;
                }

                if (visible)
                {
                    if (data.isBold)
                    {
                        FppUtility.RepStyle.SetBoldCellStyle(base.Cells[currRows, data.col], phrase, true, AlignHorzEnum.Left, regFs, setBackColor);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(base.Cells[currRows, data.col], phrase, true, setBackColor, regFs);
                    }
                }

                if (tabData.tabShowGrid)
                {
                    base.Cells[currRows, data.col].Style.Borders.All = LineDef.Default;
                }
                else
                {
                    base.Cells[currRows, data.col].Style.Borders.All = LineDef.Empty;
                }
            }

            // A density of zero or less adds no weight. Otherwise weight is density times total
            // length divided by 1000, rounded to three decimals. For example, density 1.5 with
            // length 2000 and quantity 2 gives 1.5 × 4000 / 1000 = 6.
            double density = DataSources.Cache.ProfileCache.GetDensity(lst.code);
            if (density > 0)
            {
                double weight = Math.Round(density * (lst.length * lst.quantity) / 1000, 3);
                totWeight += weight;
            }
            totPieces += lst.quantity;
            // The cast applies to length before the multiplication, so 1234.7 with quantity 2 adds
            // 1234 × 2 = 2468.
            totLength += (int)lst.length * lst.quantity;
        }

        /// <summary>
        /// Writes the current machining-list configuration text, followed by translated legends,
        /// into a seven-column info row. It then opens the next row and returns the advanced
        /// cursor.
        /// </summary>
        private int AddCurrConfigInfo(int currRows) 
        {
            string currConfig = _mainMenuExp.CurrentMacListConfig;

            // When the QT column is hidden, the QT legend is added before the quota legend.
            // Otherwise only the quota legend follows the configuration text.
            if (ConfigRead.IsQTHiddenCUTL("RENDERMACHININGLIST", "MACPROFLISTTABLE"))
            {
                currConfig = string.Format("{0} , {1}={2} , {3}",
                    currConfig, 
                    FppTranslatorMsg.GetValue("QT", ""), 
                    FppTranslatorMsg.GetValue("QUOTA_TRONCATR_SENZA_CS", ""), 
                    FppTranslatorMsg.GetValue("QUOTA_LAVORAZ_RIFERIT_AD_INGOMBR_MASSIMO", ""));
            }
            else 
            {
                currConfig = string.Format("{0} , {1}", currConfig, FppTranslatorMsg.GetValue("QUOTA_LAVORAZ_RIFERIT_AD_INGOMBR_MASSIMO", ""));
            }

            base.Cells[currRows, 0].SpanCols = 7;
            FppUtility.RepStyle.SetCellInfoStyle(base.Cells[currRows, 0], currConfig, _currentRegularFontSize);
            // Grows the table and inserts a row, so content added after this line lands below the
            // info line.
            base.Rows.Count++;
            base.Rows.Insert(++currRows);
            return currRows;
        }

        /// <summary>
        /// When showProf is set, it reserves an empty row and records its index in profInfoIndex,
        /// so the caller can later place the profile summary there. It always draws the piece-table
        /// header after that.
        /// </summary>
        private void RenderByProfInfo(ref int defaultTempHeight, ref int currRows, ref int profInfoIndex, bool showProf)
        {
            if (showProf)
            {
                base.Rows.Count = base.Rows.Count + 1;

                base.Rows.Insert(++currRows);

                // The summary slot is the reserved row itself, so it always sits above the header
                // and data rows drawn for its run.
                profInfoIndex = currRows;
            }

            DrawTableHeader(ref currRows);
        }

        /// <summary>
        /// Inserts the header row of the machining table, with translated bold titles from the
        /// MACLISTTABLE layout. Borders are set only on visible columns.
        /// </summary>
        private void RenderByMacInfo(ref int defaultTempHeight, ref int currRows)
        {
            List<ColumnDetailExtended> lstColExtended;
            TableDrawCUTL tabData;

            string profReportName = "RENDERMACHININGLIST";
            string tabReportName = "MACLISTTABLE";

            lstColExtended = ConfigRead.ReadColDataExt(profReportName, tabReportName);
            tabData = ConfigRead.ReadTabDataCUTL(profReportName, tabReportName);

            base.Rows.Insert(++currRows);
            
            foreach (ColumnDetailExtended data in lstColExtended)
            {
                bool visible = data.isVisible;
                base.Cells[currRows, data.col].SpanCols = data.spanCol;
                if (visible)
                {
                    FppUtility.RepStyle.SetBoldCellStyle(base.Cells[currRows, data.col], FppTranslatorMsg.GetValue(data.title, ""), false, _currentRegularFontSize);

                    if (tabData.tabShowGrid)
                    {
                        base.Cells[currRows, data.col].Style.Borders.All = LineDef.Default;
                    }
                    else
                    {
                        base.Cells[currRows, data.col].Style.Borders.All = LineDef.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the class name table and records in curRowTotPiece the row it will go into, so
        /// the class counters can later be written into that same row. It resets the class piece
        /// counter to zero and increments totClasses.
        /// </summary>
        private RenderTable RenderByClassInfo(ref int defaultTempHeight, ref int currRows, ref int totClasses, string classTypeName, out int curRowTotPiece, out int totPieces)
        {
            RenderTable rndTableByClass = new RenderTable(1, 6);
            
            // A page break is requested only when the separate-page option is checked and a class
            // has already been drawn during this call.
            if (RendererCutList.CurrentMainMenuConfig.chkPrintInSeparetePage.IsChecked == true && totClasses > 0)
            {
                _pgBroken = true;
            }
            else
            {
                _pgBroken = false;
            }

            totClasses++;

            FppUtility.RepStyle.SetBoldCellStyle(rndTableByClass.Cells[0, 0], FppTranslatorMsg.GetValue("CLASSE", ":"), false, _currentRegularFontSize);
            rndTableByClass.Cells[0, 1].SpanCols = 2;
            FppUtility.RepStyle.SetCellStyle(rndTableByClass.Cells[0, 1], classTypeName, false, true, _currentRegularFontSize);

            curRowTotPiece = currRows;
            
            totPieces = 0;
            

            return rndTableByClass;
        }
        
        /// <summary>
        /// Inserts the header row of the piece table, with a translated title for each configured
        /// MACPROFLISTTABLE column. Titles for the length and distance columns include the current
        /// distance unit.
        /// </summary>
        public void DrawTableHeader(ref int currRows)
        {
            List<ColumnDetailExtended> lstColExtended;
            TableDrawCUTL tabData;

            string profReportName = "RENDERMACHININGLIST";
            string tabReportName = "MACPROFLISTTABLE";

            lstColExtended = ConfigRead.ReadColDataExt(profReportName, tabReportName);
            tabData = ConfigRead.ReadTabDataCUTL(profReportName, tabReportName);

            base.Rows.Insert(++currRows);

            foreach (ColumnDetailExtended data in lstColExtended)
            {
                string phrase = string.Empty;
                bool visible = data.isVisible;
                base.Cells[currRows, data.col].SpanCols = data.spanCol;
                switch (data.title)
                {
                    case "PEZZO":
                        phrase = FppTranslatorMsg.GetValue("PEZZO", "") + " ID ";
                        break;
                    case "NUMERO_3":
                        phrase = FppTranslatorMsg.GetValue("NUMERO_3", "");
                        break;
                    case "MISURA":
                        // Drops the first character of the translated MISURA text before adding
                        // the unit in parentheses.
                        phrase = string.Format("{0} ({1})", FppTranslatorMsg.GetValue("MISURA", "").Substring(1) , MeasurementUnits.CurrentDistanceUnit(true));
                        break;
                    case "QT":
                        phrase = string.Format("{0} ({1})", FppTranslatorMsg.GetValue("QT", "") ,MeasurementUnits.CurrentDistanceUnit(true));
                        break;
                    // The angle column shows a two-cell nested table with the trimmed left and
                    // right labels, so the plain header styling is turned off for it.
                    case "ANGOLO":
                        visible = false;
                        RenderTable rndAngTemplate = new RenderTable(1, 2);
                        rndAngTemplate.CellStyle.Borders.All = null;
                        FppUtility.RepStyle.SetBoldCellStyle(rndAngTemplate.Cells[0, 0], string.Format("{0}", FppTranslatorMsg.GetValue("ANGOLO_SX", "").Trim()), false, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(rndAngTemplate.Cells[0, 1], string.Format("{0}", FppTranslatorMsg.GetValue("ANGOLO_DX", "").Trim()), false, _currentRegularFontSize);

                        rndAngTemplate.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Center;
                        
                        base.Cells[currRows, data.col].RenderObject = rndAngTemplate;
                        base.Cells[currRows, data.col].SpanCols = data.spanCol;

                        if (tabData.tabShowGrid)
                        {
                            base.Cells[currRows, data.col].Style.Borders.All = LineDef.Default;
                        }
                        else
                        {
                            base.Cells[currRows, data.col].Style.Borders.All = LineDef.Empty;
                        }
                        break;
                    case "VOCE_2":
                        // Drops the last character of the translated VOCE_2 text.
                        phrase = FppTranslatorMsg.GetValue("VOCE_2", "").Substring(0, FppTranslatorMsg.GetValue("VOCE_2", "").Length - 1);
                        break;
                    case "LAVORAZIONI":
                        phrase = FppTranslatorMsg.GetValue("LAVORAZIONI", "");
                        break;
                }

                if (visible)
                {
                    FppUtility.RepStyle.SetBoldCellStyle(base.Cells[currRows, data.col], phrase, false, _currentRegularFontSize);

                    if (tabData.tabShowGrid)
                    {
                        base.Cells[currRows, data.col].Style.Borders.All = LineDef.Default;
                    }
                    else
                    {
                        base.Cells[currRows, data.col].Style.Borders.All = LineDef.Empty;
                    }
                }
            }
        }
    }
}
