/*
 * Groups string keys for accessory and piece filters together with the ValuesIdxType enum.
 * FittingType.ACC_TUTTI and PieceType.PC_ALL hold the same string, so a stored value alone does
 * not show which class it came from.
 */
namespace CalreRex {
	/// <summary>
	/// Specifica il tipo di accessorio da visualizzare
	/// </summary>
	public static class FittingType {
		public const string ACC_TUTTI = "TUTTI_3";
		public const string ACC_PEZZO = "ACCESSORI_A_PEZZO";
		public const string ACC_ML = "ACCESSORI_A_METRO_LINEARE";
		public const string ACC_MQ = "ACCESSORI_A_METRO_QUADRO";
		public const string ACC_GUARN = "GUARNIZIONI";
	}

	public static class PieceType {
		public const string PC_ALL = "TUTTI_3";
		public const string PC_NO_ARC = "ESCLUDI_ARCHI";
		public const string PC_ONLY_ARC= "ARCHI";
	}

	public enum ValuesIdxType {
		CuttingList,
		CuttingListArc,
		MachiningsList
	}
}
