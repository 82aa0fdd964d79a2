/*
 * Piece record holding its own vertix array beside a separate nVertix count.
 */
namespace DorraLor.Core.FPPro
{
	public struct FPProJidPieceData
	{
		public short id;
		public string code;
		public ushort type;
		public int nVertix;
		public FPProJidVertixData[] vertix;
		public string oldIdCode;
		public int nodeCode;
	}
}
