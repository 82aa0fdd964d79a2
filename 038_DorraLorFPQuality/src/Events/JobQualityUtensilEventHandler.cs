//########################################################################################
//###				EVENTI: "Job -> Utensil"										   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	//----------------------------------------------------------------------------------------
	public class JobQualityUtensilEventArgs
	{
		/// <summary>
		/// Job control for the utensil event; written only by the two-argument constructor, so
		/// after the empty constructor the Job property yields null.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Utensil control paired with the job; with no setters, a JobQualityUtensilEventHandler
		/// always sees the pair given when the instance was built.
		/// </summary>
		private UtensilUC _utensil;

		#region Constructors

		//------------------------------------------------------------------------------------
		public JobQualityUtensilEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualityUtensilEventArgs(JobQualityUC job, UtensilUC utensil)
		{
			// Both arguments are stored as passed, with no null check, so a null job or utensil
			// reaches handlers unchanged through the properties.
			_job = job;
			_utensil = utensil;
		}

		#endregion

		#region Public Properties (get only)

		//------------------------------------------------------------------------------------
		public JobQualityUC Job { get { return _job; } }
		//------------------------------------------------------------------------------------
		public UtensilUC Utensil { get { return _utensil; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityUtensilEventHandler(object sender, JobQualityUtensilEventArgs e);
}
