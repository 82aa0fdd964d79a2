namespace CalreRex.Util {
	/// <summary>
	/// Classe di costanti per la stampa delle sezioni presenti sulla distinta
	/// </summary>
	public static class PrintSection {

		public const string TABLEPROFILE = "TABLEPROFILE";
		public const string BODY = "BODY";
		public const string TABLEPIECES = "TABLEPIECES";
		public const string PAGEOPTIONS = "PAGEOPTIONS";
		public const string MACLISTTABLE = "MACLISTTABLE";
	}
}
