/*
 * Holds the state of the one job being reported on as static members shared by the whole program:
 * its name, its state number, its description and its item lists of each kind. JobName and
 * JobState must be set before the path properties are read, because each path is rebuilt from them
 * on every read; RendererBase sets JobState from the database after its file manager has loaded.
 * Details builds a fresh JobInfo from the name, and GetDataListSingleItem gathers one item's
 * entries from four of the lists. ResetJob empties the temporary bitmap folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraLor.FpReport.DataSources;
using System.IO;
using System.Windows.Forms;

using DorraLor.Core.FPPro;

namespace DorraLor.FpReport
{
	public static class CurrentJob
	{                


		public static string ws
		{
			get { return _ws; }
			set { _ws = value; }

		}
		public static bool debug
		{
			get { return _debug; }
			set { _debug = value; }

		}
		private static string _ws = "";
		private static bool _debug = false;

		public static string JobName
		{
			get { return _jobName; }
			set { _jobName = value; }
		}
		public static JobInfo Details
		{
			get
			{
				// Each read rebuilds JobInfo from the current _jobName, so a new JobName takes
				// effect on the next read; an exception from the JobInfo constructor reaches the
				// caller.
				_jobInfo = null;

				//if job info is null -> try to create it from a job name
				if (_jobInfo == null)
				{
					try
					{
						_jobInfo = new JobInfo(_jobName);
					}
					catch (Exception e)
					{
						throw e;
					}
				}

				return _jobInfo;
			}
		}
		public static bool ResetJob()
		{
			bool bResult = false;
			// Clears only the temporary bitmap files; the job name and the item lists keep their
			// values.
			DeleteTempBitmapPath();

			return bResult;
		}
		public static bool DeleteTempBitmapPath()
		{
			// Delete current job temp directory for bitmaps
			bool result = false;
			DirectoryInfo diTempBitmapPath = new DirectoryInfo(CurrentJob.FullTempPathBitmap);
			// Only files directly in the folder are removed; subfolders stay, and a file that
			// cannot be deleted is skipped without notice.
			foreach (FileInfo fi in diTempBitmapPath.GetFiles())
			{
				try
				{
					fi.Delete();
				}
				catch { }
			}
			DirectoryInfo diTempBitmapPath2 = new DirectoryInfo(CurrentJob.FullTempPathBitmap);
			int g = diTempBitmapPath2.GetFiles().Count();
			return result;
		}

		#region dati

		/// <summary>
		/// None of these lists is created here; each stays null until some caller assigns it.
		/// </summary>
		public static List<FPProItemData> OPTItems { get; set; }
		public static List<FPProItemData> LSTItems { get; set; }
		public static List<FPProItemData> OPAItems { get; set; }
		public static List<FPProItemData> LSAItems { get; set; }
		public static List<FPProItemData> GLSItems { get; set; }
		public static List<FPProItemData> GLSItemsSelected { get; set; }
		public static List<FPProItemData> PANItems { get; set; }
		public static List<FPProItemData> PANItemsSelected { get; set; }
        public static List<FPProItemData> FITItems { get; set; }
		public static List<FPProItemData> FITItemsSelected { get; set; }
		public static List<FPProItemData> DOGItems { get; set; }
		public static List<FPProItemData> MACItems { get; set; }
		public static List<VarItemData> VARItems { get; set; }

        public static long NumCyclesOpt { get; set; }
        public static int JobState { get; set; }
        public static int JobIsOrder { get; set; }
        #endregion dati
        public static string Description { get; set; }

		public static string FullDljName
		{
			get
			{
				string FulldljPath = _jobName + @"\" + _jobName + ".dlj";
                // State 0 maps to the live job folder; any other value selects an archive
                // subfolder named by the number. Example: JobName A and JobState 3 give
                // JobPathArchive\3\A\A.dlj, while state 0 gives JobPath\A\A.dlj.
                if (JobState == 0)
                {
                    FulldljPath = Path.Combine(FPProIni.System.JobPath, FulldljPath);
                }
                else
                {
                    FulldljPath = CurrentJob.JobState.ToString() + @"\" + _jobName + @"\" + _jobName + ".dlj"; ;
                    FulldljPath = Path.Combine(FPProIni.System.JobPathArchive, FulldljPath);
                    
                }

				return FulldljPath;
			}
		}

        public static string FullTempPathBitmap
		{
			get
			{
                string FulldljPath = "";
                try
                {
                    // The bmp folder is created on every read, which does nothing when it already
                    // exists; an IOException there switches to temp\bmp under the startup folder,
                    // which is not created here.
                    FulldljPath = Path.Combine(FPProIni.System.TmpPath, @"bmp");
                    System.IO.Directory.CreateDirectory(FulldljPath);
                }
                catch (System.IO.IOException)
                {
                    FulldljPath = Path.Combine(Application.StartupPath, @"temp\bmp");
                }

                return FulldljPath;
			}
		}

		public static string FullDxfPath
		{
			get
			{
				// Same live/archive choice as FullDljName, but the result names the job's support
				// folder and ends with a backslash, so a file name can be appended directly.
				string FulldljPath = _jobName +  @"\support\";
                if (JobState == 0)
                {
                    FulldljPath = Path.Combine(FPProIni.System.JobPath, FulldljPath);
                }
                else
                {
                    FulldljPath = CurrentJob.JobState.ToString() + @"\" + _jobName + @"\support\";
                    FulldljPath = Path.Combine(FPProIni.System.JobPathArchive, FulldljPath);
                }
				return FulldljPath;
			}
		}

		public static string FullNclPath
		{
			get
			{
				// Same layout as FullDljName with the .ncl extension, e.g. JobPath\A\A.ncl for
				// state 0.
				string FulldljPath = _jobName + @"\" + _jobName + @".ncl";
                if (JobState == 0)
                {
                    FulldljPath = Path.Combine(FPProIni.System.JobPath, FulldljPath);
                }
                else
                {
                    FulldljPath = CurrentJob.JobState.ToString() + @"\" + _jobName + @"\" + _jobName + @".ncl";
                    FulldljPath = Path.Combine(FPProIni.System.JobPathArchive, FulldljPath);
                }
				return FulldljPath;
			}
		}

		private static string _jobName = string.Empty;
		private static JobInfo _jobInfo = null;

		public static string LabelList { get; set; }

		private static List<JobItemData> _itemsdataList = null;

		/// <summary>
		/// The items of the job (for the highlights of the visualizer). Created empty on the first
		/// read; assigning null makes the next read return a new empty list.
		/// </summary>
		public static List<JobItemData> ItemsdataList
		{
			get
			{
				if (_itemsdataList == null)
					_itemsdataList = new List<JobItemData>();
				return _itemsdataList;
			}
			set { _itemsdataList = value; }
		}

		/// <summary>
		/// Copies of the LST, LSA, GLS and PAN entries of one item, in that order. A list that was
		/// never assigned throws; that is logged and the entries gathered so far are returned.
		/// </summary>
		public static List<FPProItemData> GetDataListSingleItem(int item)
		{
			List<FPProItemData> dataList = new List<FPProItemData>();
			try
			{
				// Each match is passed to the FPProItemData constructor rather than added by
				// reference; an item found in several lists appears once per list.
				foreach (FPProItemData itemData in CurrentJob.LSTItems)
					if (itemData.item == item)
						dataList.Add(new FPProItemData(itemData));
				foreach (FPProItemData itemData in CurrentJob.LSAItems)
					if (itemData.item == item)
						dataList.Add(new FPProItemData(itemData));
				foreach (FPProItemData itemData in CurrentJob.GLSItems)
					if (itemData.item == item)
						dataList.Add(new FPProItemData(itemData));
				foreach (FPProItemData itemData in CurrentJob.PANItems)
					if (itemData.item == item)
						dataList.Add(new FPProItemData(itemData));
			}
			catch (Exception Ex)
			{
				Utilities.LogUtils.WriteLogException("GetDataListSingleItem - " + Ex.Message);
			}
			return dataList;
		}
    }
}
