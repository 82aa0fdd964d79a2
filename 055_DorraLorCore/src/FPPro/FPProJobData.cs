/*
 * Job record for native interop: name and description are inline, fixed-size, null-terminated
 * character buffers.
 */
using System.Runtime.InteropServices;

namespace DorraLor.Core.FPPro
{
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct FPProJobData
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
		public string name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
		public string description;
	}
}
