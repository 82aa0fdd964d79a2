//########################################################################################
//###				EVENTI: "Job -> Check"											   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	// EVENTI JobQuality -> Check
	//----------------------------------------------------------------------------------------
	public class JobQualityCheckEventArgs
	{
		/// <summary>
		/// Job control for the check event; assigned only by the two-argument constructor,
		/// otherwise it stays null and Job returns null.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Check control paired with the job; no setter exists, so a JobQualityCheckEventHandler
		/// receives a pair that cannot change after construction.
		/// </summary>
		private CheckUC _check;

		#region "Constructors"

		//------------------------------------------------------------------------------------
		public JobQualityCheckEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualityCheckEventArgs(JobQualityUC job, CheckUC check)
		{
			// The constructor stores its arguments without validation, so a null job or check is
			// passed through to readers of the properties.
			_job = job;
			_check = check;
		}

		#endregion

		#region Public Properties (get only)

		//------------------------------------------------------------------------------------
		public JobQualityUC Job { get { return _job; } }
		//------------------------------------------------------------------------------------
		public CheckUC Check { get { return _check; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityCheckEventHandler(object sender, JobQualityCheckEventArgs e);
}
