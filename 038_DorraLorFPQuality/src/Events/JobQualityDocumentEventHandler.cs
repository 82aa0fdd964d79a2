//########################################################################################
//###				EVENTI: "Job -> Document"										   ###
//########################################################################################
using System.ComponentModel;
using System.IO;

namespace DorraLor.FPQuality.Events
{
	//JobQualityDocumentEvent
	//----------------------------------------------------------------------------------------
	public class JobQualityDocumentEventArgs
	{
		//------------------------------------------------------------------------------------
		public JobQualityDocumentEventArgs()
		{
		}

		#region Properties

		//------------------------------------------------------------------------------------
		public System.EventArgs EventArgs { get; set; }
		//------------------------------------------------------------------------------------
		public int ReportType { get; set; } //1 - AccountPrinting; 2 - SamplingControl; 3 - QualityAcceptance
		//------------------------------------------------------------------------------------
		public string FileName { get; set; } //Nome del file e non path comprensivo di filename
		//------------------------------------------------------------------------------------
		public FileStream FileContent { get; set; } //Contenuto del file
		//-------------------------------------	-----------------------------------------------
		public Container components { get; set; } //Needed to correct dispose

		#endregion
	}
	//----------------------------------------------------------------------------------------
	public delegate void JobQualityDocumentEventHandler(object sender, JobQualityDocumentEventArgs e);
}
