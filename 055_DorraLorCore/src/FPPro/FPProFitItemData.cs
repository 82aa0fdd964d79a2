/*
 * Fixed-layout record for native interop; field order, inline string sizes and packing have to
 * match the native structure exactly, or every field after a mismatch is read at the wrong offset.
 */
using System.Runtime.InteropServices;

namespace DorraLor.Core.FPPro
{
	/// <summary>
	/// Pack = 4 keeps the double fields on four-byte boundaries instead of eight.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct FPProFitItemData
	{
		/// <summary>
		/// ByValTStr holds SizeConst characters including the terminator, so longer strings are
		/// truncated.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string jobName;
		public int item;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
		public string brand;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
		public string series;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
		public string code;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
		public string classType;
		public int quantity;
		public int length;
		public int height;
		public int ous;
		[MarshalAs(UnmanagedType.Struct)]
		public FPProTreatmentData treatment;
		public double multiply;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
		public string category;
	}
}
