/*
 * Checks CurrentJob's path properties against JOB_PATH, JOB_ARCHIVE_PATH and TMP_PATH from a
 * temporary INI. The job name and state are static, so they are saved first and restored in
 * finally for the other tests.
 */
using System.IO;
using DorraLor.FpReport;
using Xunit;

namespace Enterprise.Tests.DorraLorFpReport
{
    /// <summary>
    /// The job paths: JobState 0 is the live job folder, any other state an archive subfolder.
    /// </summary>
    public class CurrentJobTests
    {
        [Fact]
        public void Paths_FollowTheJobState()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nJOB_PATH={DIR}/jobs\r\nJOB_ARCHIVE_PATH={DIR}/archive\r\nTMP_PATH={DIR}/tmp\r\n"))
            {
                // CurrentJob is static state shared by other tests, so its previous values are
                // kept here and put back in finally.
                string oldName = CurrentJob.JobName;
                int oldState = CurrentJob.JobState;
                try
                {
                    CurrentJob.JobName = "J1";
                    CurrentJob.JobState = 0;
                    // Inside the configured root, the parts below it are joined with backslashes:
                    // J1\J1.dlj under jobs, and J1\support\ for the DXF files.
                    Assert.Equal(Path.Combine(ini.Dir + "/jobs", @"J1\J1.dlj"), CurrentJob.FullDljName);
                    Assert.Equal(Path.Combine(ini.Dir + "/jobs", @"J1\support\"), CurrentJob.FullDxfPath);

                    CurrentJob.JobState = 3;
                    // A nonzero state adds its number as a folder under the archive root:
                    // archive\3\J1.
                    Assert.Equal(Path.Combine(ini.Dir + "/archive", @"3\J1\J1.dlj"), CurrentJob.FullDljName);
                    Assert.Equal(Path.Combine(ini.Dir + "/archive", @"3\J1\J1.ncl"), CurrentJob.FullNclPath);

                    // The temp bitmap folder is created on reading, and ResetJob empties it.
                    string bmp = CurrentJob.FullTempPathBitmap;
                    Assert.True(Directory.Exists(bmp));
                    // One bitmap is written so that ResetJob has something to remove.
                    File.WriteAllText(Path.Combine(bmp, "00000001.bmp"), "x");
                    CurrentJob.ResetJob();
                    Assert.Empty(Directory.GetFiles(bmp));
                }
                finally
                {
                    CurrentJob.JobName = oldName;
                    CurrentJob.JobState = oldState;
                }
            }
        }
    }
}
