/*
 * Keeps the job being worked on in static members, so every caller shares one current job: its
 * name and state, the item lists per type, and the folder paths built from them. JobName and
 * JobState should be set before the path properties are read. FullDljName, FullNclPath and
 * FullDxfPath build their result from both, and JobState chooses between the live root and the
 * archive root. Details builds a JobInfo from the name, ResetJob empties the temporary bitmap
 * folder, and GetDataListSingleItem gathers copies of one item's rows from four of the item lists.
 */
using DorraLor.Core.FPPro;
using DorraLor.Core.FPPro.Network;
using DorraLor.FpPro.Dal_m;
using FppLogManager;
using System;
using System.Collections.Generic;
using System.IO;

namespace CalreRex
{
    public static class CurrentJob
    {
        private static string _ws = "";
        private static bool _debug = false;
        public static string ws
        {
            get { return CurrentJob._ws; }
            set { CurrentJob._ws = value; }
        }
        public static bool debug
        {
            get { return CurrentJob._debug; }
            set { CurrentJob._debug = value; }
        }

        /// <summary>
        /// Empty until JobName is set; Details and every path property read it.
        /// </summary>
        private static string _jobName = string.Empty;
        private static JobInfo _jobInfo = null;

        /// <summary>
        /// Created lazily by ItemsdataList. It can be replaced or set to null through the setter,
        /// and a null is turned back into a new empty list on the next read.
        /// </summary>
        private static List<JobItemData> _itemsdataList = null;

        public static string JobName
        {
            get { return CurrentJob._jobName; }
            set { CurrentJob._jobName = value; }
        }

        /// <summary>
        /// Get current job information from db
        /// </summary>
        public static JobInfo Details
        {
            get
            {
                // Clearing the field first makes the null check pass every time, so each read
                // builds a new JobInfo from the current _jobName and the current
                // CurrentJob.Description.
                CurrentJob._jobInfo = null;
                if (CurrentJob._jobInfo == null)
                {
                    try
                    {
                        CurrentJob._jobInfo = new JobInfo(CurrentJob._jobName);
                    }
                    catch (Exception ex)
                    {
                        // The JobInfo constructor has already logged the failure before this
                        // rethrows it to the caller of Details.
                        throw ex;
                    }
                }

                return CurrentJob._jobInfo;
            }
        }

        /// <summary>
        /// Lista con le caratteristiche delle item ( per gerbers highlights)
        /// </summary>
        public static List<JobItemData> ItemsdataList
        {
            get
            {
                // The list is created once and then reused, so items added through the returned
                // reference stay in the shared list.
                if (CurrentJob._itemsdataList == null)
                {
                    try
                    {
                        CurrentJob._itemsdataList = new List<JobItemData>();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                return CurrentJob._itemsdataList;
            }

            set { CurrentJob._itemsdataList = value; }
        }

        /// <summary>
        /// Azzeramento dati del job corrente
        /// </summary>
        public static bool ResetJob()
        {
            bool res = false;
            // Only the temporary bitmap files are removed here; the name, state and item lists
            // keep their values.
            DeleteTempBitmapPath();

            return res;
        }

        /// <summary>
        /// Cancellazione directory temp bitmaps
        /// </summary>
        public static bool DeleteTempBitmapPath()
        {
            bool res = false;
            // Reading FullTempPathBitmap creates the bmp folder under TmpPath if needed. If that
            // creation failed with an IOException, the fallback folder is returned without being
            // created, and GetFiles then throws DirectoryNotFoundException to the caller.
            DirectoryInfo di = new DirectoryInfo(CurrentJob.FullTempPathBitmap);
            // Only files directly inside the folder are deleted; subfolders stay. A file that
            // can't be deleted, for example one still open, is skipped without notice and the
            // remaining files are still tried.
            foreach (FileInfo file in di.GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch
                { }
            }
            DirectoryInfo df = new DirectoryInfo(CurrentJob.FullTempPathBitmap);

            return res;
        }

        #region props

        /// <summary>
        /// Get All Optional Items data
        /// </summary>
        public static List<FPProItemData> OPTItems
        {
            // These item-list properties have no initializer, so each is null until outside code
            // assigns it; GetDataListSingleItem reads LSTItems, LSAItems, GLSItems and PANItems.
            get;
            set;
        }

        /// <summary>
        /// Get All Keypad Items data
        /// </summary>
        public static List<FPProItemData> LSTItems
        {
            get;
            set;
        }

        /// <summary>
        /// Get All Keypad Advanced Items data
        /// </summary>
        public static List<FPProItemData> OPAItems
        {
            get;
            set;
        }

        /// <summary>
        /// Get All Keypad Advanced Items data
        /// </summary>
        public static List<FPProItemData> LSAItems
        {
            get;
            set;
        }

        /// <summary>
        /// Get All Grooving Items data
        /// </summary>
        public static List<FPProItemData> GLSItems
        {
            get;
            set;
        }
        /// <summary>
        /// Get All Pantograph Items data
        /// </summary>
        public static List<FPProItemData> PANItems
        {
            get;
            set;
        }

        /// <summary>
        /// Get All Pantograph Items data
        /// </summary>
        public static List<FPProItemData> FITItems
        {
            get;
            set;
        }

        /// <summary>
        /// Get All DogBone Items data
        /// </summary>
        public static List<FPProItemData> DOGItems
        {
            get;
            set;
        }

        /// <summary>
        /// Get All Macro Items data
        /// </summary>
        public static List<FPProItemData> MACItems
        {
            get;
            set;
        }

        /// <summary>
        /// Get All VAR Items data
        /// </summary>
        public static List<VarItemData> VARItems
        {
            get;
            set;
        }

        /// <summary>
        /// Get Num Cycles optimization
        /// </summary>
        public static long NumCyclesOpt
        {
            get;
            set;
        }
        /// <summary>
        /// A value of 0 makes the path properties use JobPath. Any other value makes them use
        /// JobPathArchive and also becomes a subfolder name under it.
        /// </summary>
        public static int JobState
        {
            get;
            set;
        }
        public static int JobIsOrder {
            get;
            set;
        }
        /// <summary>
        /// Copied by the JobInfo constructor, so it must be set before Details is read if the new
        /// text is to appear there.
        /// </summary>
        public static string Description {
            get;
            set;
        }

        public static string FullDljName
        {
            get
            {
                // For JobName J1 and JobState 0 this gives JobPath\J1\J1.dlj; for JobState 3 it
                // gives JobPathArchive\3\J1\J1.dlj.
                string jobName = CurrentJob._jobName + "\\" + CurrentJob._jobName + ".dlj";
                if (JobState == 0)
                {
                    jobName = Path.Combine(FPProIni.System.JobPath, jobName);
                }
                else
                {
                    jobName = JobState.ToString() + "\\" + CurrentJob._jobName + "\\" + CurrentJob._jobName + ".dlj";
                    jobName = Path.Combine(FPProIni.System.JobPathArchive, jobName);
                }

                return jobName;
            }
        }
        public static string FullTempPathBitmap
        {
            get
            {
                string tempPath = "";
                try
                {
                    // Directory.CreateDirectory does nothing when the folder already exists, so
                    // every read can call it. An IOException, such as a file named bmp already in
                    // that place, switches to StartPath\temp\bmp. Other exceptions, such as
                    // UnauthorizedAccessException, are not caught here.
                    tempPath = Path.Combine(FPProIni.System.TmpPath, "bmp");
                    Directory.CreateDirectory(tempPath);
                }
                catch (IOException)
                {
                    tempPath = Path.Combine(FPProIni.System.StartPath, "temp\\bmp");
                }

                return tempPath;
            }
        }

        public static string FullDxfPath
        {
            get
            {
                // The result ends with a separator so a file name can be appended directly. J1
                // with JobState 0 gives JobPath\J1\support\, and J1 with JobState 2 gives
                // JobPathArchive\2\J1\support\.
                string jobName = CurrentJob._jobName + "\\support\\";
                if (JobState == 0)
                {
                    jobName = Path.Combine(FPProIni.System.JobPath, jobName);
                }
                else
                {
                    jobName = JobState.ToString() + "\\" + CurrentJob._jobName + "\\support\\";
                    jobName = Path.Combine(FPProIni.System.JobPathArchive, jobName);
                }

                return jobName;
            }
        }

        public static string FullNclPath
        {
            get
            {
                // Same layout as FullDljName but with the .ncl extension, so J1 in archive state 2
                // gives JobPathArchive\2\J1\J1.ncl.
                string jobName = CurrentJob._jobName + "\\"  + CurrentJob._jobName + ".ncl";
                if (JobState == 0)
                {
                    jobName = Path.Combine(FPProIni.System.JobPath, jobName);
                }
                else
                {
                    jobName = JobState.ToString() + "\\" + CurrentJob._jobName + "\\" + CurrentJob._jobName + ".ncl";
                    jobName = Path.Combine(FPProIni.System.JobPathArchive, jobName);
                }

                return jobName;
            }
        }
        #endregion


        /// <summary>
        /// Collects every row whose item equals the given number from LSTItems, LSAItems, GLSItems
        /// and PANItems, in that order; the other item lists are not searched. Each match is passed
        /// to the FPProItemData constructor that takes an existing instance, so the result holds
        /// new objects rather than the stored ones.
        /// </summary>
        public static List<FPProItemData> GetDataListSingleItem(int item)
        {
            List<FPProItemData> dataList = new List<FPProItemData>();
            // If one of the four lists is still null, its foreach throws. The error is logged and
            // the rows gathered from the earlier lists are returned, while a number with no
            // matches gives an empty list.
            try
            {

                foreach (FPProItemData itemData in CurrentJob.LSTItems)
                {
                    if (itemData.item == item)
                    {
                        dataList.Add(new FPProItemData(itemData));
                    }
                }
                foreach (FPProItemData itemData in CurrentJob.LSAItems)
                {
                    if (itemData.item == item)
                    {
                        dataList.Add(new FPProItemData(itemData));
                    }
                }

                foreach (FPProItemData itemData in CurrentJob.GLSItems)
                {
                    if (itemData.item == item)
                    {
                        dataList.Add(new FPProItemData(itemData));
                    }
                }

                foreach (FPProItemData itemData in CurrentJob.PANItems)
                {
                    if (itemData.item == item)
                    {
                        dataList.Add(new FPProItemData(itemData));
                    }
                }
            }
            catch (Exception Ex)
            {
                LogManager.WriteLogException("GetDataListSingleItem - " + Ex.Message);
            }


            return dataList;

        }
    }

}
