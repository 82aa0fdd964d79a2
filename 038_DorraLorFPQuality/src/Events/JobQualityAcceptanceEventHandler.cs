//########################################################################################
//###				EVENTI: "Job -> Acceptance"										   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	//----------------------------------------------------------------------------------------
	public class JobQualityAcceptanceEventArgs
	{
		/// <summary>
		/// Job control carried by the event; only the two-argument constructor assigns it, so an
		/// instance built with the parameterless constructor returns null from Job.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Acceptance control paired with the job; there are no setters, so the pair read by a
		/// JobQualityAcceptanceEventHandler cannot change after construction.
		/// </summary>
		private AcceptanceUC _acceptance;

		#region Constructors

		//------------------------------------------------------------------------------------
		public JobQualityAcceptanceEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualityAcceptanceEventArgs(JobQualityUC job, AcceptanceUC acceptance)
		{
			// Arguments are stored as given, with no null check, so a null job or acceptance
			// reaches handlers unchanged through the properties.
			_job = job;
			_acceptance = acceptance;
		}

		#endregion

		#region Public Properties (get only)

		//------------------------------------------------------------------------------------
		public JobQualityUC Job { get { return _job; } }
		//------------------------------------------------------------------------------------
		public AcceptanceUC Acceptance { get { return _acceptance; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityAcceptanceEventHandler(object sender, JobQualityAcceptanceEventArgs e);
}
