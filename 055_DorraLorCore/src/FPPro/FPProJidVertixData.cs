/*
 * Pair of doubles laid out sequentially, so it can be copied to and from native memory.
 */
using System.Runtime.InteropServices;

namespace DorraLor.Core.FPPro
{
	[StructLayout(LayoutKind.Sequential)]
	public struct FPProJidVertixData
	{
		public double x;
		public double y;
	}
}
