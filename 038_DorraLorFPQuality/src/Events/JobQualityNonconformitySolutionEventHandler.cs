//########################################################################################
//###				EVENTI: "Job -> NonconformitySolution"							   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	//----------------------------------------------------------------------------------------
	public class JobQualityNonconformitySolutionEventArgs 
	{
		/// <summary>
		/// Job control for the nonconformity-solution event; written only by the two-argument
		/// constructor, so after the parameterless constructor Job returns null.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Solution control paired with the job; because there are only getters, a
		/// JobQualityNonconformitySolutionEventHandler reads the same pair that was supplied at
		/// construction.
		/// </summary>
		private NonconformitySolutionUC _nonconformitySolution;

		#region Constructors

		//------------------------------------------------------------------------------------
		public JobQualityNonconformitySolutionEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualityNonconformitySolutionEventArgs(JobQualityUC job, NonconformitySolutionUC nonconformitySolution)
		{
			// Both arguments are stored without validation, so passing null for either makes the
			// matching property return null to every handler that reads it.
			_job = job;
			_nonconformitySolution = nonconformitySolution;
		}

		#endregion

		#region Public Properties (get only)
		//------------------------------------------------------------------------------------
		public JobQualityUC Job { get { return _job; } }
		//------------------------------------------------------------------------------------
		public NonconformitySolutionUC NonconformitySolution { get { return _nonconformitySolution; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityNonconformitySolutionEventHandler(object sender, JobQualityNonconformitySolutionEventArgs e);
}
