/*
 * Wraps the native MDxf3LibW.dll library for DXF drawings. The static CreateImageFromFile methods
 * render a file straight into a new Bitmap. CreateFromFile instead opens a file into a native
 * handle owned by an instance. ReadLayers and SaveLayers each build a temporary native layer list,
 * pass it to the library and free it afterwards. The handle is freed at most once, by Dispose or
 * otherwise by the finalizer.
 */
namespace FppUI_cs
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    public class FPProDXFFile: IDisposable
    {
        #region interface

        [DllImport("MDxf3LibW.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr CreateDXF(string dxfFile, string filterLayer, int applyCS, int filterText);
        [DllImport("MDxf3LibW.dll")]
        static extern void FreeDXF(IntPtr dxf);

        /// <summary>
        /// Managed mirror of the native layer list: item is the number of names, and name points to
        /// an array of that many ANSI string pointers.
        /// </summary>
        struct DXFLAYERS
        {
            public int item;
            public IntPtr name;
        }

        [DllImport("MDxf3LibW.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr CreateDXFLayers(string[] layersName, int count);
        [DllImport("MDxf3LibW.dll")]
        static extern void FreeDXFLayers(IntPtr layers);

        [DllImport("MDxf3LibW.dll")]
        static extern int ReadDXFLayers(IntPtr dxf, ref DXFLAYERS layers);
        [DllImport("MDxf3LibW.dll", CharSet = CharSet.Ansi)]
        static extern int SaveDXFLayers(IntPtr dxf, ref DXFLAYERS layers, string destFolder, int saveAttributes);

        /// <summary>
        /// CreateImageFromFile leaves LayerNames at its null default.
        /// </summary>
        [DllImport("MDxf3LibW.dll", CharSet = CharSet.Ansi)]
        static extern int DrawDXF(IntPtr hdc, int x, int y, int width, int height, string dxfFile, int orientation, int leftRight, int upDown, double rotate, string LayerNames = null);

		/// <summary>
		/// Draws the file over the whole width-by-height bitmap through a GDI device context. The
		/// caller owns the returned Bitmap and must dispose of it. Each Boolean is passed to the
		/// DLL as 1 or 0.
		/// </summary>
		public static Image CreateImageFromFile( String dxfFile, Int32 width, Int32 height, Boolean orientation, Boolean leftRight, Boolean upDown, Double rotate)
		{
			Bitmap bmp = new Bitmap( width, height );
			using ( Graphics g = Graphics.FromImage( bmp ) )
			{
				// While the HDC is held the Graphics object is locked, so the HDC must be released
				// before the Graphics is disposed or the bitmap is used; hence the finally block.
				IntPtr hdc = g.GetHdc();
				try
				{
                    FPProDXFFile.DrawDXF( hdc, 0, 0, width, height, dxfFile, orientation ? 1 : 0, leftRight ? 1 : 0, upDown ? 1 : 0, rotate);
				}
				finally
				{
					g.ReleaseHdc( hdc );
				}
			}
			return bmp;
		}

		public static Image CreateImageFromFile(String dxfFile, Size size, Boolean orientation, Boolean leftRight, Boolean upDown, Double rotate)
		{
			return CreateImageFromFile(dxfFile, size.Width, size.Height, orientation, leftRight, upDown, rotate);
		}

        public static FPProDXFFile CreateFromFile(string dxfFile, string layer, Boolean orientation, Boolean filterText)
        {
            // A zero handle from CreateDXF makes the constructor throw. The catch then tries to
            // free the handle and rethrows the original exception.
            IntPtr hDXF = CreateDXF(dxfFile, layer, orientation ? 1 : 0, filterText ? 1 : 0);
            try
            {
                return new FPProDXFFile(hDXF);
            }
            catch
            {
                try { FreeDXF(hDXF); }
                catch { };
                throw;
            }
        }

        /// <summary>
        /// The native handle owned by this instance; it is set only in the constructor and freed by
        /// CleanUp.
        /// </summary>
        readonly IntPtr _hDXF = IntPtr.Zero;
        // Do not allow construction from outside the class
        FPProDXFFile(IntPtr hDXF)
        {
            // Rejecting a zero handle here means every instance holds a non-zero handle from
            // CreateDXF.
            if (hDXF == IntPtr.Zero)
                throw new System.ArgumentNullException("hDXF", "FPProDXFFile Handle not valid");

            _hDXF = hDXF;
        }
        #endregion //interface

        #region implementazioni
        /// <summary>
        /// Guards CleanUp so that FreeDXF runs at most once, even when both Dispose and the
        /// finalizer reach it.
        /// </summary>
        private bool _disposed;
        ~FPProDXFFile() 
        {
            this.CleanUp();
        }

        void CleanUp()
        {
            if (!_disposed)
            {
                FreeDXF(_hDXF);
                _disposed = true;
            }
        }

        public String[] ReadLayers()
        {
            // prepara variabili
            IntPtr DXFLayers = CreateDXFLayers(null, 0);
            if (DXFLayers == IntPtr.Zero)
                throw new System.ApplicationException("CreateDXFLayers() failed in FPProDXFFile.ReadLayers()");
            try
            { 
                // Copies the native struct into a managed value. ReadDXFLayers then fills this
                // copy through ref, setting item and name.
                DXFLAYERS layers = (DXFLAYERS)Marshal.PtrToStructure( DXFLayers, typeof( DXFLAYERS ) );

                //chiama funzione DLL
                int result = ReadDXFLayers(this._hDXF, ref layers);

                if (result < 0)
                    throw new System.ApplicationException(String.Format("ReadDXFLayers() failed in FPProDXFFile.ReadLayers() with error {0}", result));

                //passa il risultato
                string[] layerNames = new String[layers.item];

                for (int i = 0; i < layers.item; i++)
                {
                    // scorre intelmento le string con le info dei layers,
                    // con offset di Pntr.Size a partire dall'indirizzo layers.name 
                    layerNames[i] = Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(layers.name, IntPtr.Size * i));
                }
                // The names are already copied into managed strings before the finally block frees
                // the native list.
                return (layerNames);
            }
            finally
            {
                //dealloca
                try { FreeDXFLayers(DXFLayers); }
                catch { };
            }
        }

        /// <summary>
        /// A null layers array is sent as a list with a count of 0.
        /// </summary>
        public void SaveLayers(string destFolder, string[] layers, bool saveAttributes)
        {
            //prepara variabili
            IntPtr layerstruct = CreateDXFLayers(layers,layers!=null?layers.Length : 0);
            if (layerstruct == IntPtr.Zero)
                throw new System.ApplicationException("CreateDXFLayers() failed in FPProDXFFile.SaveLayers()");

            try
            {
                DXFLAYERS structLayers = (DXFLAYERS)Marshal.PtrToStructure(layerstruct, typeof(DXFLAYERS));
                //chiama funzione DLL
                int result = SaveDXFLayers(this._hDXF, ref structLayers, destFolder, saveAttributes ? 1 : 0);

                if (result < 0)
                    throw new System.ApplicationException(String.Format("SaveDXFLayers() failed in FPProDXFFile.SaveLayers() with error {0}", result));
            }
            finally
            {//dealloca
                try { FreeDXFLayers(layerstruct); }
                catch { };
            }
        }

        #endregion // implementazioni

        /// <summary>
        /// Any exception from freeing the handle is swallowed. SuppressFinalize then stops the
        /// finalizer from running CleanUp a second time.
        /// </summary>
        public void Dispose()
        {
            try { this.CleanUp(); }
            catch { }
            GC.SuppressFinalize(this);
        }
    }    
}
