/*
 * Opens the report main form modally for a job and hides it when the mode is EXPORT_GEST.
 */
namespace DorraLor.FpReport
{
    public class Excute
    {
        public void ShowFpReport(string JobName,Utilities.FpReportParamObject fpo, string LabelList = "")
        {
            DorraLor.FpReport.Forms.MainForm mf = new DorraLor.FpReport.Forms.MainForm(JobName, fpo, LabelList);
			mf.ExternJobNama = JobName;
            if (fpo != null)
            {
                if (fpo.fpReportMode != Utilities.FpReportParamObject.FpReportMode.EXPORT_GEST)
                {
                    // Form.Opacity is a fraction and values above 1 are clamped, so 100 means
                    // fully opaque; 0 keeps the form running but invisible.
                    mf.Opacity = 100;
                }
                else
                {
                    mf.Opacity = 0;
                }
            }
            else
            {
                mf.Opacity = 100;
            }
            mf.ShowDialog();
        }
    }
}
