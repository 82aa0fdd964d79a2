/*
 * Wraps a handle from a native DXF library. CreateFromFile opens a file through CreateDXF.
 * ReadLayers and SaveLayers pass the handle to the library together with a temporary native layer
 * list. Dispose or the finalizer frees the handle at most once through CleanUp.
 */
using System;
using System.Runtime.InteropServices;

namespace DorraLor.Core.FPPro
{
	public class FPProDXFFile : IDisposable
	{
		#region DLL Imports
		
		[DllImport("MDxf3LibW.dll")]
		private static extern IntPtr CreateDXF(string dxfFile, string filterLayer, int applyCS, int filterText);
		[DllImport("MDxf3LibW.dll")]
		private static extern void FreeDXF(IntPtr dxf);
		[DllImport("MDxf3LibW.dll")]
		private static extern IntPtr CreateDXFLayers(string[] layersName, int count);
		[DllImport("MDxf3LibW.dll")]
		private static extern void FreeDXFLayers(IntPtr layers);
		[DllImport("MDxf3LibW.dll")]
		private static extern int ReadDXFLayers(IntPtr dxf, ref DXFLAYERS layers);
		[DllImport("MDxf3LibW.dll")]
		private static extern int SaveDXFLayers(IntPtr dxf, ref DXFLAYERS layers, string destFolder, int saveAttributes);
		[DllImport("MDxf3LibW.dll")]
		private static extern int DrawDXF(IntPtr hdc, int x, int y, int width, int height, string dxfFile, int orientation, int leftRight, int upDown, double rotate, string LayerNames = null);
		
		#endregion

		#region Members

		private readonly IntPtr _hDXF = IntPtr.Zero;

		#endregion

		#region Props And Subs

		/// <summary>
		/// layer is passed as the layer filter and orientation as applyCS. If the constructor
		/// rejects the handle, FreeDXF is still attempted on it, its own errors are ignored, and
		/// the original exception is rethrown.
		/// </summary>
		public static FPProDXFFile CreateFromFile(string dxfFile, string layer, bool orientation, bool filterText)
		{
			IntPtr handle = CreateDXF(dxfFile, layer, orientation ? 1 : 0, filterText ? 1 : 0);

			try
			{ return new FPProDXFFile(handle); }
			catch
			{
				try
				{ FreeDXF(handle); }
				catch
				{ }

				throw;
			}
		}

		private FPProDXFFile(IntPtr hDXF)
        {
            // A zero handle means CreateDXF did not produce a file, so no object is built around
            // it.
            if (hDXF == IntPtr.Zero)
                throw new ArgumentNullException("hDXF", "FPProDXFFile Handle not valid");

			_hDXF = hDXF;
		}
		
		~FPProDXFFile()
		{ CleanUp(); }
		
		private bool _disposed = false;
		
		/// <summary>
		/// The _disposed flag makes FreeDXF run at most once, whether Dispose, the finalizer or
		/// both reach this point.
		/// </summary>
		private void CleanUp()
		{
			if (!_disposed)
			{
				FreeDXF(_hDXF);
				_disposed = true;
			}
		}

        /// <summary>
        /// Requests an empty native layer list and copies it into a managed DXFLAYERS.
        /// ReadDXFLayers fills that copy, and a negative return is an error. Then item ANSI string
        /// pointers are read from the array at name; with item 3 in a 64-bit process they sit at
        /// offsets 0, 8 and 16. The native list is freed in every case.
        /// </summary>
        public string[] ReadLayers()
        {
            IntPtr pLayers = CreateDXFLayers(null, 0);
            if (pLayers == IntPtr.Zero)
				throw new ApplicationException("CreateDXFLayers() failed in FPProDXFFile.ReadLayers()");

            try
            {
                DXFLAYERS layers = (DXFLAYERS)Marshal.PtrToStructure(pLayers, typeof(DXFLAYERS));
				int ret = ReadDXFLayers(_hDXF, ref layers);
				if (ret < 0)
					throw new ApplicationException(String.Format("ReadDXFLayers() failed in FPProDXFFile.ReadLayers() with error {0}", ret));

				string[] dxfLayers = new string[layers.item];

				for (int i = 0; i < layers.item; i++)
					dxfLayers[i] = Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(layers.name, IntPtr.Size * i));
				
				return dxfLayers;
            }
            finally
            {
                try
				{ FreeDXFLayers(pLayers); }
				catch
				{ }
            }
        }

        public void SaveLayers(string destFolder, string[] layers, bool saveAttributes)
        {
            // A null layers array is sent to the library as a count of zero.
            IntPtr pLayers = CreateDXFLayers(layers, (layers != null ? layers.Length : 0));
            if (pLayers == IntPtr.Zero)
				throw new ApplicationException("CreateDXFLayers() failed in FPProDXFFile.SaveLayers()");

            try
            {
                DXFLAYERS lyrs = (DXFLAYERS)Marshal.PtrToStructure(pLayers, typeof(DXFLAYERS));
				int ret = SaveDXFLayers(_hDXF, ref lyrs, destFolder, (saveAttributes ? 1 : 0));
				if (ret < 0)
					throw new ApplicationException(string.Format("SaveDXFLayers() failed in FPProDXFFile.SaveLayers() with error {0}", ret));
            }
            finally
            {
                try
				{ FreeDXFLayers(pLayers); }
				catch
				{ }
            }
        }
		
		/// <summary>
		/// Errors from freeing the handle are swallowed, and finalization is suppressed either way.
		/// </summary>
		public void Dispose()
		{
			try
			{ CleanUp(); }
			catch
			{ }

			GC.SuppressFinalize(this);
		}
		
		#endregion

		#region Structs

        /// <summary>
        /// item is the number of layers, and name points to an array of that many pointers to ANSI
        /// strings, as ReadLayers reads it.
        /// </summary>
        private struct DXFLAYERS
        {
            public int item;
            public IntPtr name;
        }
		
        #endregion
	}
}
