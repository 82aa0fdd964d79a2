//########################################################################################
//###				EVENTI: "Job -> Feature"										   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	//----------------------------------------------------------------------------------------
	public class JobQualityFeatureEventArgs
	{
		/// <summary>
		/// Job control for the feature event; set only in the two-argument constructor, so the
		/// parameterless constructor leaves Job returning null.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Feature control paired with the job; with get-only properties the pair seen by a
		/// JobQualityFeatureEventHandler is fixed once built.
		/// </summary>
		private FeatureUC _feature;

		#region Constructors

		//------------------------------------------------------------------------------------
		public JobQualityFeatureEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualityFeatureEventArgs(JobQualityUC job, FeatureUC feature)
		{
			// Values are assigned without null checks, so whatever the caller passes, including
			// null, is what the Job and Feature properties return.
			_job = job;
			_feature = feature;
		}

		#endregion

		#region Public Properties (get only)

		//------------------------------------------------------------------------------------
		public JobQualityUC Job { get { return _job; } }
		//------------------------------------------------------------------------------------
		public FeatureUC Feature { get { return _feature; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityFeatureEventHandler(object sender, JobQualityFeatureEventArgs e);
}
