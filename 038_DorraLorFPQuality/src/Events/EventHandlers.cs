//########################################################################################
//###				EVENTI: the delegates of the quality events						   ###
//########################################################################################
// The files JobQuality*EventHandler.cs beside this one also hold an older form of each EventArgs
// class; EventsProxy.cs holds the current ones. Those files are left out of the build, and their
// delegates stand here.
namespace DorraLor.FPQuality.Events
{
	public delegate void JobQualityAcceptanceEventHandler(object sender, JobQualityAcceptanceEventArgs e);
	public delegate void JobQualityAccountEventHandler(object sender, JobQualityAccountEventArgs e);
	public delegate void JobQualityCheckEventHandler(object sender, JobQualityCheckEventArgs e);
	public delegate void JobQualityDocumentEventHandler(object sender, JobQualityDocumentEventArgs e);
	public delegate void JobQualityFeatureEventHandler(object sender, JobQualityFeatureEventArgs e);
	public delegate void JobQualityNonconformityEventHandler(object sender, JobQualityNonconformityEventArgs e);
	public delegate void JobQualityNonconformitySolutionEventHandler(object sender, JobQualityNonconformitySolutionEventArgs e);
	public delegate void JobQualityPhaseEventHandler(object sender, JobQualityPhaseEventArgs e);
	public delegate void JobQualityPlanEventHandler(object sender, JobQualityPlanEventArgs e);
	public delegate void JobQualitySamplingEventHandler(object sender, JobQualitySamplingEventArgs e);
	public delegate void JobQualityUtensilEventHandler(object sender, JobQualityUtensilEventArgs e);
}
