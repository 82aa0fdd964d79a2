/*
 * Plain managed item record whose pieces and vertix arrays sit beside separate counts nPieces and
 * nVertix.
 */
namespace DorraLor.Core.FPPro
{
	public struct FPProJidItemData
	{
		public short id;
		public string code;
		public string label;
		public string description;
		public double xMax;
		public double yMax;
		public byte square;
		public int nPieces;
		public FPProJidPieceData[] pieces;
		public int nVertix;
		public FPProJidVertixData[] vertix;
		public long dataSize;
	}
}
