namespace CalreRex.Util {
	///<summary>
	///Classe che definisce le proprietà disponibili
	///</summary>
	public static class ConfigPropertiesName {
		public const string COLCOUNT = "ColCount";
		public const string IGNOREITEMLABEL = "IgnoreItemLabel";
		public const string ORDERBYCLASS = "OrderByClass";
		public const string CUTMODE = "CutMode";
		public const string MEASUREREF = "MeasureRef";
		public const string LENGTHORDER = "LengthOrder";
		public const string PIECESORDER = "PiecesOrder";
	}

	/// <summary>
	/// Specifica il tipo di ordine delle barre
	/// </summary>
	public enum EnumLengthOrder {
		CRESCENTE = 1,
		DECRESCENTE = 2
	}

	/// <summary>
	/// Specifica il tipo di ordine dei pezzi
	/// </summary>
	public enum EnumPiecesOrder {
		CODICE = 1,
		UTILIZZO = 2
	}
}
