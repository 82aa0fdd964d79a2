/*
 * Defines column keys for the profile and glass table and for the machining table. Most values
 * equal their constant names, but two of the SCARTO keys store strings ending in _4.
 */
namespace CalreRex.Util {
	///<summary>
	///Classe che definisce le colonne da visualizzare nella tabella dei profili e dei vetri
	///</summary>
	public static class ConfigColProfileTitle {        
		public const string AREA_TOTALE = "AREA_TOTALE";
		public const string CLASSE = "CLASSE";
		public const string CODICE = "CODICE";
		public const string CODICE_ALT = "CODICE_ALT";
		public const string DESCRIZIONE = "DESCRIZIONE";
		public const string ID_BARRE = "ID_BARRE";
		public const string LUNGHEZZA_TOTALE = "LUNGHEZZA_TOTALE";
		public const string LUNGH_BARRA = "LUNGH_BARRA";
		public const string NUMERO_BARRE_2 = "NUMERO_BARRE_2";
		public const string NUMERO_PEZZI = "NUMERO_PEZZI";
		public const string OPTBARIMAGE = "OPTBARIMAGE";
		public const string ID_PROFILO = "ID_PROFILO";
		public const string PERIMETRO_2 = "PERIMETRO_2";
		public const string PESO_TOTALE_2 = "PESO_TOTALE_2";
		public const string SCARTO = "SCARTO";
		/// <summary>
		/// The stored value carries an _4 suffix that the constant name lacks, so comparing against
		/// "SCARTO_RECUPERABILE" would not match. The same holds for SCARTO_A_PERDERE.
		/// </summary>
		public const string SCARTO_RECUPERABILE = "SCARTO_RECUPERABILE_4";
		public const string SCARTO_A_PERDERE = "SCARTO_A_PERDERE_4";
		/// <summary>
		/// CLASSE, PERIMETRO_2, PESO_TOTALE_2 and LAYER hold the same strings as the like-named
		/// keys in ConfigColPieceTitle, so a key alone does not say which table it belongs to.
		/// </summary>
		public const string LAYER = "LAYER";
		public const string SERIE_3 = "SERIE_3";
		public const string TRATTAMENTO_INT = "TRATTAMENTO_INT";
		public const string TRATTAMENTO_EST = "TRATTAMENTO_EST";
		public const string TRATTAMENTO = "TRATTAMENTO";
		public const string UTILIZZO = "UTILIZZO";
	}

	/// <summary>
	/// Classe che definisce le colonne da visualizzare nella tabella delle lavorazioni
	/// </summary>
	public static class ConfigColMacTitle {
		public const string DESCR = "DESCR";
		/// <summary>
		/// Holds the same string as ConfigColPieceTitle.LAVORAZIONI.
		/// </summary>
		public const string LAVORAZIONI = "LAVORAZIONI";
		public const string MACCHINA = "MACCHINA";
		public const string QUOTA = "QUOTA";
	}
}
