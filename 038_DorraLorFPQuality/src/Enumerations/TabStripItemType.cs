/*
 * Names every kind of tab a TabStripItem can show, passed to its constructor and read back through
 * its Type property. The values are grouped into quality-writing view/edit pairs, job management,
 * and history and reports.
 */
namespace DorraLor.FPQuality.Enumerations
{
	public enum TabStripItemType
	{
		/// <summary>
		/// None is 0, so a default or unset value of this type means no tab kind; ViewAccount
		/// restarts explicit numbering at 1.
		/// </summary>
		None = 0,
		//---------------------------------

		//QualityWriting
		//---------------------------------
		ViewAccount = 1,
		/// <summary>
		/// All later members take implicit values counting up by one: EditAccount is 2, ViewCheck
		/// 3, on to ViewCheckPlanReport at 30.
		/// </summary>
		EditAccount,

		ViewCheck,
		ViewCheckByPhase,
		EditCheck,

		ViewFeature,
		EditFeature,

		ViewReference,
		EditReference,

		ViewAcceptance,
		EditAcceptance,

		ViewSampling,
		EditSampling,

		ViewUtensil,
		EditUtensil,

		ViewPhase,
		EditPhase,

		ViewPlan,
		EditPlan,

		ViewNonconformity,
		EditNonconformity,

		ViewNonconformitySolution,
		EditNonconformitySolution,

		//---------------------------------

		//JobManagement
		//---------------------------------
		ImportJob,
		/// <summary>
		/// Inserting a member anywhere shifts the numbers of every member after it, which matters
		/// wherever these values are stored or compared as integers.
		/// </summary>
		ViewJobProduction,
		ViewJobHistory,
		ViewJobAll,

		//---------------------------------

		//History and reports
		//---------------------------------
		ViewHistoryCheck,
		ViewHistoryCheckReport,
		ViewCheckPlanReport
	}
}
