/*
 * Two job-management modes, where Import is 0 and List is implicitly 1.
 */
namespace DorraLor.FPQuality.Enumerations
{
	//----------------------------------------------------------------------------------------
	public enum JobManagementType
	{
		Import = 0,
		List
	}
}
