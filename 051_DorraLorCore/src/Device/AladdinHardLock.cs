using System.Runtime.InteropServices;

namespace DorraLor.Core.Device
{
	/// <summary>
	/// Thin wrapper over native exports. DllNotFoundException or EntryPointNotFoundException from
	/// the first call reaches the caller, because nothing here catches it.
	/// </summary>
	public static class AladdinHardLock
	{
		/// <summary>
		/// These bounds must follow the first and last FPProVersion values, otherwise new members
		/// are reported as None.
		/// </summary>
		private const int _fpproVersionMinValue = 0;
		private const int _fpproVersionMaxValue = 16;

		public enum FPProVersion : int
		{
			None			=  0,	// Nessuna chiave presente
			Light			=  1,	// Full su Light
			LightPlus		=  2,	// V4.8 SuperLight
			Standard		=  3,	// V4.8 Standard
			StandardPlus	=  4,	// V4.8 ProNorm
			StandardNetwork	=  5,	// V4.8 Network
			Full			=  6,	// V4.8 Full
			FullPlus		=  7,	// V4.8 Full Plus
			FullNetwork		=  8,	// V4.8 Full Network
			Metra			=  9,	// V4.8 Metra
			StandardExtended=  10,	// V4.8 Standard Extended
			FullExtended	=  11,	// V4.8 Full Extended
			Start			=  12,	// V4.8 Start
			StartPlus		=  13,	// V4.8 Start Plus
			Enterprise		=  14,	// V4.8 Enterprise
			EnterprisePlus	=  15,	// V4.8 Enterprise Plus
			EnterpriseNetwork =16	// V4.8 Enterprise Network
		}

		/// <summary>
		/// assembly originale presente su BackStageDll
		/// </summary>
		/// <returns></returns>
		public static bool TestFPAssembly()
		{
			// Return code 1 from this export means true here. Codes 2 and 3 are tested by the next
			// methods, so each test calls the native function again.
			return FppDBUtils.TestFPAssembly()==1;
		}

		/// <summary>
		/// assembly compilata su driver aladdin 4.8
		/// </summary>
		/// <returns></returns>
		public static bool TestFPAssemblyDriver()
		{
			return FppDBUtils.TestFPAssembly()==2;
		}

		/// <summary>
		/// testa le chiavi Aladdin specifiche di ogni prodotto
		/// </summary>
		/// <returns></returns>
		public static FPProVersion TestFPPro()
		{
			int fpversion = FppDBUtils.TestFPPro();
			// Out-of-range codes become None rather than an undefined enum value.
			if (fpversion<_fpproVersionMinValue || fpversion>_fpproVersionMaxValue)
				return FPProVersion.None;
			
			return (FPProVersion) fpversion;
		}

		/// <summary>
		/// rilascia eventuali connessioni
		/// </summary>
		public static void Release()
		{
			FppDBUtils.Release();
		}

		/// <summary>
		/// test specifico su chiave quality
		/// </summary>
		/// <returns></returns>
		public static bool TestQualityRelease()
		{
			if (FppDBUtils.TestFPAssembly()==3)
				return true;
	
			return false;
		}

		#region NATIVE FROM ALADDIN DLL 

		/// <summary>
		/// Entry point names are the exported symbols of the native library. Renaming the C#
		/// methods does not affect binding.
		/// </summary>
		static class FppDBUtils
		{
			[DllImport("FppDbUtils.dll", EntryPoint = "cd3")]
			public static extern int TestFPAssembly();

			[DllImport("FppDbUtils.dll", EntryPoint = "cd5")]
			public static extern int TestFPPro();

			[DllImport("FppDbUtils.dll", EntryPoint = "dc")]
			public static extern void Release();
		}

		#endregion
	}
}
