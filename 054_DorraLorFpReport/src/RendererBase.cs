/*
 * Base for report renderers, whose constructor prepares what a derived renderer needs before
 * drawing pages. It clears the temporary bitmaps, loads the job's files through the file manager,
 * opens the query handler on the configured database, reads the job state and builds three item
 * lists. The order matters because the CurrentJob path properties depend on JobState.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using C1.Win.C1Preview;
using DorraLor.FpReport.DataSources;


using System.Windows.Media.TextFormatting;
using System.Windows.Controls;
using DorraLor.FpReport.Forms;
using C1.C1Preview;
using System.Drawing.Imaging;
using DorraLor.FpReport.Wpf.CC;
using System.Windows.Media.Effects;
using DorraLor.FpReport.Config;

using DorraLor.Core.FPPro;
using System.Windows.Markup;
using System.Windows.Documents;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport.Utilities;

namespace DorraLor.FpReport
{
    public class RendererBase
    {
        protected C1.C1Preview.C1MultiDocument _doc;
        protected FpReportParamObject _fpParams;

        /// <summary>
        /// Static, so every renderer shares the file manager loaded by the most recent constructor.
        /// </summary>
        public static FppFileManager.FppFileManagerClass _fppFileManagerData;

        // Merge item details
        public List<JobItemInfo> _itemsComputed;
        public List<JobItemInfo> _itemsSelected;
        public List<JobItemInfo> _itemsTotal;

        protected int _curRepPgNumber;
        protected int _currentPageBodyHeight;
        protected int _countPagesNum;

        protected RendererBase(C1.C1Preview.C1MultiDocument doc, out bool bresult, FpReportParamObject fpParams = null, string LabelList = "")
        {
            _doc = doc;
            if (fpParams == null)
            {
                _fpParams = new FpReportParamObject();
				
            }
            else
            {
                _fpParams = fpParams;
            }

            // Empties the temporary bitmap folder before the file manager is handed a bmp path
            // under TmpPath.
            CurrentJob.ResetJob();


	        // Load file manager
			_fppFileManagerData = new FppFileManager.FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName, FPProIni.System.TmpPath + "bmp", out bresult, _fpParams.ffmLoadMode, LabelList);

			if (!bresult)
			{
				// When loading fails, the constructor stops here and the caller sees false in
				// bresult; the query handler stays uninitialized and the three item lists stay
				// null.
				return;
			}
            
            string path_connection = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
            {
                path_connection = FPPDbConnIni.FPProMySql.ConnectionString;
            }
            QueryHandler.InitQueryHandler(path_connection, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            CurrentJob.JobState = QueryHandler.GetJobState(CurrentJob.JobName);
            // Item infos
            _itemsComputed = CurrentJob.Details.GetJobItems(_fppFileManagerData.JobItemsList.Where(x => x.Computed == 1).ToList());
            _itemsTotal = CurrentJob.Details.GetJobItems(_fppFileManagerData.JobItemsList);

            // Selected items
            _itemsSelected = CurrentJob.Details.GetJobItems(_fppFileManagerData.JobItemsListSelected.Where(x => x.Computed == 1).ToList());
        }
    }
}
