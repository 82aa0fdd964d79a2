/*
 * Declares ColFields, which groups a title, a visibility flag and a col index, and
 * ConfigColPieceTitle, whose keys name the columns of the piece table. Each constant's value is
 * identical to its name.
 */
namespace CalreRex.Util {
	/// <summary>
	/// A struct, so copies are independent: changing isVisible on a copy taken out of a collection
	/// leaves the stored element unchanged.
	/// </summary>
	public struct ColFields {
		public string title;
		public bool isVisible;
		/// <summary>
		/// A plain int. Nothing here checks its range or whether two columns share the same col.
		/// </summary>
		public int col;
	}

	///<summary>
	///Classe che definisce le colonne dei pezzi
	///</summary>
	public static class ConfigColPieceTitle {
		/// <summary>
		/// Suffixes such as _2 and _3 are part of the stored strings, so lookups have to use the
		/// full value.
		/// </summary>
		public const string ANGOLO_2 = "ANGOLO_2";
		public const string ANTEPRIMA = "ANTEPRIMA";
		public const string ARCO = "ARCO";
		public const string CODICE_COLORE = "CODICE_COLORE";
		public const string CODICE_3 = "CODICE_3";
		public const string TRATTAMENTO_COLORE = "TRATTAMENTO_COLORE";
		public const string CLASSE = "CLASSE";
		public const string DESCRIZIONE_6 = "DESCRIZIONE_6";
		public const string ID = "ID";
		public const string IDL_MQ = "IDL_MQ";
		public const string LUNGHEZZA = "LUNGHEZZA";
		public const string MARCA = "MARCA";
		public const string MISURA_2 = "MISURA_2";
		public const string MISURE_LXH = "MISURE_LXH";
		public const string NUMERO_3 = "NUMERO_3";
		public const string PERIMETRO_2 = "PERIMETRO_2";
		public const string PESO = "PESO";
		public const string PESO_TOTALE_2 = "PESO_TOTALE_2";
		public const string PESO_UNITARIO = "PESO_UNITARIO";
		public const string PEZZO = "PEZZO";
		public const string QT = "QT";
		public const string INGOMBRO_MASSIMO = "INGOMBRO_MASSIMO";
		public const string QUANTITA = "QUANTITA";
		public const string TIPO_2 = "TIPO_2";
		public const string VOCE_3 = "VOCE_3";
		public const string SVILUPPO_ABR = "SVILUPPO_ABR";
		public const string RGGIO_ARC_ABR = "RGGIO_ARC_ABR";
		public const string CORDA_ARC = "CORDA_ARC";
		public const string TIPO_ACC = "TIPO_ACC";
		public const string CATEGORIA = "CATEGORIA";
		public const string LAVORAZIONI = "LAVORAZIONI";
		public const string LAYER = "LAYER";
	}
}
