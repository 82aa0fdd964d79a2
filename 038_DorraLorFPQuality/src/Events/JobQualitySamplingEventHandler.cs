//########################################################################################
//###				EVENTI: "Job -> Sampling"										   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	//----------------------------------------------------------------------------------------
	public class JobQualitySamplingEventArgs
	{
		/// <summary>
		/// Job control for the sampling event; only the two-argument constructor assigns it, so an
		/// instance made with the parameterless constructor returns null from Job.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Sampling control paired with the job; properties are read-only, so a
		/// JobQualitySamplingEventHandler reads the pair fixed at construction.
		/// </summary>
		private SamplingUC _sampling;

		#region Constructors

		//------------------------------------------------------------------------------------
		public JobQualitySamplingEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualitySamplingEventArgs(JobQualityUC job, SamplingUC sampling)
		{
			// Values are stored without validation, so a null job or sampling argument is returned
			// as null to anything reading the properties.
			_job = job;
			_sampling = sampling;
		}

		#endregion

		#region Public Properties (get only)

		//------------------------------------------------------------------------------------
		public JobQualityUC Job { get { return _job; } }
		//------------------------------------------------------------------------------------
		public SamplingUC Sampling { get { return _sampling; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualitySamplingEventHandler(object sender, JobQualitySamplingEventArgs e);
}
