/*
 * Item record copied to or from native memory in declared field order, with inline fixed-size
 * strings and an embedded treatment structure.
 */
using System.Runtime.InteropServices;

namespace DorraLor.Core.FPPro
{
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct FPProGlsItemData
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string jobName;
		public int item;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
		public string series;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
		public string code;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
		public string classType;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
		public string dxfFile;
		public int quantity;
		public int vertix;
		public int length;
		public int height;
		public int ous;
		public double area;
		public double perimeter;
		/// <summary>
		/// The treatment structure is inlined by value, so its own layout adds to this record's
		/// size and offsets.
		/// </summary>
		[MarshalAs(UnmanagedType.Struct)]
		public FPProTreatmentData treatment;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
		public string barCode;
	}
}
