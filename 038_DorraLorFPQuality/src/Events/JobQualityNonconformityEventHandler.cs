//########################################################################################
//###				EVENTI: "Job -> Nonconformity"									   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	//----------------------------------------------------------------------------------------
	public class JobQualityNonconformityEventArgs
	{
		/// <summary>
		/// Job control for the nonconformity event; only the two-argument constructor assigns it,
		/// so an empty-constructed instance returns null from Job.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Nonconformity control paired with the job; the properties have no setters, so a
		/// JobQualityNonconformityEventHandler always reads the pair given at construction.
		/// </summary>
		private NonconformityUC _nonconformity;

		#region Constructors

		//------------------------------------------------------------------------------------
		public JobQualityNonconformityEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualityNonconformityEventArgs(JobQualityUC job, NonconformityUC nonconformity)
		{
			// Arguments are stored as passed, without any null check, so a null job or
			// nonconformity is returned unchanged to handlers.
			_job = job;
			_nonconformity = nonconformity;
		}

		#endregion

		#region Public Properties (get only)

		//------------------------------------------------------------------------------------
		public JobQualityUC Job { get { return _job; } }
		//------------------------------------------------------------------------------------
		public NonconformityUC Nonconformity { get { return _nonconformity; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityNonconformityEventHandler(object sender, JobQualityNonconformityEventArgs e);
}
