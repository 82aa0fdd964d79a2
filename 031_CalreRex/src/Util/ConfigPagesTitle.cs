/*
 * Defines string keys for the list pages. Each value equals its constant name, and comparisons
 * against these keys are exact and case-sensitive by default.
 */
namespace CalreRex.Util {
	///<summary>
	///Classe che definisce le pagine delle distinte
	///</summary>
	public static class ConfigPagesTitle {
		public const string PAGEUNOPTCUTTINGLIST = "PAGEUNOPTCUTTINGLIST";
		public const string PAGEGLASSLIST = "PAGEGLASSLIST";
		public const string PAGEPANNLIST = "PAGEPANNLIST";
		public const string PAGEOPTRESULTS = "PAGEOPTRESULTS";
		public const string PAGEOPTCUTTINGLIST = "PAGEOPTCUTTINGLIST";
		public const string PAGEMACHININGLIST = "PAGEMACHININGLIST";
		public const string PAGEFITTINGSLIST = "PAGEFITTINGSLIST";
	}
}
