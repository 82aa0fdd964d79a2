//########################################################################################
//###				EVENTI: "Job -> Account"										   ###
//########################################################################################
using DorraLor.FPQuality.UserControls;

namespace DorraLor.FPQuality.Events
{
	//----------------------------------------------------------------------------------------
	public class JobQualityAccountEventArgs 
	{
		/// <summary>
		/// Job control for the event; only the two-argument constructor writes it, so with the
		/// empty constructor the Job property yields null.
		/// </summary>
		private JobQualityUC _job;
		/// <summary>
		/// Account control paired with the job; the properties are read-only, so handlers of
		/// JobQualityAccountEventHandler always see the pair fixed at construction.
		/// </summary>
		private AccountUC _account;

		#region Constructors

		//------------------------------------------------------------------------------------
		public JobQualityAccountEventArgs()
		{
		}
		//------------------------------------------------------------------------------------
		public JobQualityAccountEventArgs(JobQualityUC job, AccountUC account)
		{
			// Both values are kept exactly as passed, without null checks, so a null account is
			// handed on to handlers as null.
			_job = job;
			_account = account;
		}

		#endregion

		#region Public Properties (get only)

		//------------------------------------------------------------------------------------
		public JobQualityUC Job  { get { return _job; } }
		//------------------------------------------------------------------------------------
		public AccountUC Account { get { return _account; } }

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityAccountEventHandler(object sender, JobQualityAccountEventArgs e);
}
