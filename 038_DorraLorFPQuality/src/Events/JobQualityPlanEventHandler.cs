//########################################################################################
//###				EVENTI: "Job -> Plan"											   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	//----------------------------------------------------------------------------------------
	public class JobQualityPlanEventArgs
	{
		/// <summary>
		/// Job control for the plan event; set only in the two-argument constructor, so with the
		/// empty constructor Job returns null.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Plan control paired with the job; having no setters, the pair read by a
		/// JobQualityPlanEventHandler cannot change once created.
		/// </summary>
		private PlanUC _plan;

		#region Constructors

		//------------------------------------------------------------------------------------
		public JobQualityPlanEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualityPlanEventArgs(JobQualityUC job, PlanUC plan)
		{
			// The arguments are kept exactly as given, without null checks, so null values pass
			// straight through to the Job and Plan properties.
			_job = job;
			_plan = plan;
		}

		#endregion

		#region Public Properties (get only)

		//------------------------------------------------------------------------------------
		public JobQualityUC Job { get { return _job; } }
		//------------------------------------------------------------------------------------
		public PlanUC Plan { get { return _plan; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityPlanEventHandler(object sender, JobQualityPlanEventArgs e);
}
