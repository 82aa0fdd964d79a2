//########################################################################################
//###				EVENTI: "Job -> Phase"									   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	//----------------------------------------------------------------------------------------
	public class JobQualityPhaseEventArgs
	{
		/// <summary>
		/// Job control for the phase event; only the two-argument constructor assigns it, leaving
		/// Job null after the parameterless constructor.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Phase control paired with the job; get-only properties keep the pair seen by a
		/// JobQualityPhaseEventHandler fixed after construction.
		/// </summary>
		private PhaseUC _phase;

		#region Constructors

		//------------------------------------------------------------------------------------
		public JobQualityPhaseEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualityPhaseEventArgs(JobQualityUC job, PhaseUC phase)
		{
			// No null check is made here, so a null job or phase is stored and later returned as
			// null by its property.
			_job = job;
			_phase = phase;
		}

		#endregion

		#region Public Properties (get only)
		//------------------------------------------------------------------------------------
		public JobQualityUC Job { get { return _job; } }
		//------------------------------------------------------------------------------------
		public PhaseUC Phase { get { return _phase; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityPhaseEventHandler(object sender, JobQualityPhaseEventArgs e);
}
