/*
 * Writes a job and its items to a .JIF text file in the configured export folder and returns that
 * file's full path. ExportJif is the public entry and hands the work to WriteJifFile. Both log any
 * exception through LogManager and return an empty string instead, so callers detect failure by an
 * empty result. The file holds one [JIF_HEADER] section, then one [ITEM_n] section per list entry
 * in list order.
 */
using System;
using DorraLor.Core.FPPro;
using FppLogManager;
using System.IO;

namespace FppJifManager
{
    public static class FppJifManagerObj
    {
        //************************************
        //************ CONST *****************
        //************************************
        private const string EXT_JIF_FILE = ".JIF";

        //************************************
        //************ EXPORT ****************
        //************************************
        public static string ExportJif(JifJobObject jobObj)
        {
            string abspath = string.Empty;
            try
            {
                abspath = WriteJifFile(jobObj);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(FppJifManager) ExportJif - EXCEPTION: " + e.Message);
            }        
            return abspath;
        }

        #region Privates
        private static string WriteJifFile(JifJobObject jobObj)
        {
            string abspath = string.Empty;
            try
            {
                // The file name is the job name plus .JIF under FPProIni.System.ExportPath, so a
                // job named Door1 gives Door1.JIF in that folder.
                string jifpath = Path.Combine(FPProIni.System.ExportPath, jobObj.Name + EXT_JIF_FILE);
                if (!File.Exists(jifpath))
                {
                    File.Create(jifpath).Close();
                }
                // A StreamWriter built from a path alone truncates existing content, so each
                // export replaces the earlier file for the same job name.
                TextWriter jiffile = new StreamWriter(jifpath);
                jiffile.WriteLine("[JIF_HEADER]");
                jiffile.WriteLine("JOB_NAME=" + jobObj.Name);
                jiffile.WriteLine("JOB_DESCRIPTION=" + jobObj.Description);
                jiffile.WriteLine("IFC_FILE=" + jobObj.IfcAbsolutePath);
                // Sections are numbered from 1, so a list of three items yields [ITEM_1] to
                // [ITEM_3].
                int item = 1;
                foreach (JifItemObject jitem in jobObj.ItemsList)
                {
                    jiffile.WriteLine("[ITEM_" + item.ToString() + "]");
                    jiffile.WriteLine("STYLE_SERIE=" + jitem.Serie);
                    jiffile.WriteLine("STYLE_NAME=" + jitem.Name);
                    jiffile.WriteLine("STYLE_WIDTH=" + jitem.Width.ToString());
                    jiffile.WriteLine("STYLE_HEIGHT=" + jitem.Height.ToString());
                    jiffile.WriteLine("ITEM_MULTIPLY =" + jitem.Quantity.ToString());
                    jiffile.WriteLine("ITEM_LABEL =" + jitem.Label);
                    jiffile.WriteLine("PROFILE_EXTERNAL_COLOR =" + jitem.ExtTreat);
                    jiffile.WriteLine("PROFILE_INTERNAL_COLOR =" + jitem.IntTreat);
                    jiffile.WriteLine("FITTING_COLOR =" + jitem.FitTreat);
                    jiffile.WriteLine("IFC_ID =" + jitem.IfcID);
                    // Every item gets the constant value 0 for this key.
                    jiffile.WriteLine("CHECK_DIM = 0");
                    item++;
                }
                jiffile.Close();
                // The path is set only after Close succeeds, so a failure anywhere above returns
                // the empty string.
                abspath = jifpath;
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(FppJifManager) WriteJifFile - EXCEPTION: " + e.Message);
            }
            return abspath;
        }
        #endregion
    }
}
