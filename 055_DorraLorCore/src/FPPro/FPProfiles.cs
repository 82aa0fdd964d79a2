/*
 * Gives managed access to two native libraries: FPProFileReader declares FppFileReader.dll entry
 * points that read job data through paired First/Next calls filling caller-supplied structures,
 * and FPProDXFFile wraps MDxf3LibW.dll. CreateImageFromFile draws a DXF straight into a new bitmap
 * without keeping any handle. CreateFromFile opens a native DXF handle and wraps it in an instance
 * whose ReadLayers and SaveLayers each allocate a temporary native layer structure and free it in
 * a finally block. The handle is freed once, by Dispose or by the finalizer, and the _disposed
 * flag stops a second free.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Fornisce l'accesso alla libreria unmanaged 'FppFileReader.dll'
    /// </summary>
    /// <remarks></remarks>
    public class FPProFileReader
    {
        // pInvoke to Dynamic Library
        // FppFileReader.dll

        [DllImport("FppFileReader.dll")]
        public static extern int GetJobDescription(string name, ref FPProJobData job);

        /// <summary>
        /// Each First call fills the ref structure with a first result, while each Next call takes
        /// an int item argument in place of a name.
        /// </summary>
        [DllImport("FppFileReader.dll")]
        public static extern int GetJobListFirst(ref FPProJobData job);

        [DllImport("FppFileReader.dll")]
        public static extern int GetJobListNext(int item, ref FPProJobData job);

        [DllImport("FppFileReader.dll")]
        public static extern int GetJobInfoFirst(string name, ref FPProJobItemData job);

        [DllImport("FppFileReader.dll")]
        public static extern int GetJobInfoNext(int item, ref FPProJobItemData job);

        /// <summary>
        /// Unlike the other First calls, this one also takes an int multiply argument, passed
        /// through unchanged.
        /// </summary>
        [DllImport("FppFileReader.dll")]
        public static extern int GetLstFirst(string jobName, ref FPProLstItemData lstItem, int multiply);

        [DllImport("FppFileReader.dll")]
        public static extern int GetLstNext(int item, ref FPProLstItemData lstItem);

        [DllImport("FppFileReader.dll")]
        public static extern int GetOptFirst(string jobName, ref FPProOptItemData optItem);

        [DllImport("FppFileReader.dll")]
        public static extern int GetOptNext(int item, ref FPProOptItemData optItem);

        [DllImport("FppFileReader.dll")]
        public static extern int GetLsaFirst(string jobName, ref FPProLsaItemData lsaItem);

        [DllImport("FppFileReader.dll")]
        public static extern int GetLsaNext(int item, ref FPProLsaItemData lsaItem);

        [DllImport("FppFileReader.dll")]
        public static extern int GetFitFirst(string jobName, ref FPProFitItemData fitItem);

        [DllImport("FppFileReader.dll")]
        public static extern int GetFitNext(int item, ref FPProFitItemData fitItem);

        [DllImport("FppFileReader.dll")]
        public static extern int GetPanFirst(string jobName, ref FPProPanItemData panItem);

        [DllImport("FppFileReader.dll")]
        public static extern int GetPanNext(int item, ref FPProPanItemData panItem);

        /// <summary>
        /// EntryPoint binds this managed name to the GetGlassFirst export, so renaming the method
        /// does not change the native function it calls.
        /// </summary>
        [DllImport("FppFileReader.dll", EntryPoint = "GetGlassFirst")]
        public static extern int GetGlsFirst(string jobName, ref FPProGlsItemData glsItem);

        [DllImport("FppFileReader.dll", EntryPoint = "GetGlassNext")]
        public static extern int GetGlsNext(int item, ref FPProGlsItemData glsItem);

        /// <summary>
        /// OpenMBM and OpenMMF return short, unlike the int results of the enumeration calls.
        /// </summary>
        [DllImport("FppFileReader.dll")]
        public static extern short OpenMBM(string jobName, string destPath);

        [DllImport("FppFileReader.dll")]
        public static extern short OpenMMF(string jobName, string destPath);

    }

    /// <summary>
    /// Fornisce l'accesso alla libreri unmanaged mdxf3libw.dll
    /// </summary>
    /// <remarks></remarks>
    public class FPProDXFFile : IDisposable
    {

        /// <summary>
        /// Returns an opaque native handle; the applyCS and filterText flags are ints, which the
        /// callers below set to 1 or 0 from bools.
        /// </summary>
        [DllImport("MDxf3LibW.dll")]
        private static extern IntPtr CreateDXF(string dxfFile, string filterLayer, int applyCS, int filterText);

        [DllImport("MDxf3LibW.dll")]
        private static extern void FreeDXF(IntPtr dxf);

        /// <summary>
        /// Allocates a native layer list from a name array and its count; ReadLayers passes null
        /// and 0 to get an empty list for ReadDXFLayers to fill.
        /// </summary>
        [DllImport("MDxf3LibW.dll")]
        private static extern IntPtr CreateDXFLayers(string[] layersName, int count);

        [DllImport("MDxf3LibW.dll")]
        private static extern void FreeDXFLayers(IntPtr layers);

        [DllImport("MDxf3LibW.dll")]
        private static extern int ReadDXFLayers(IntPtr dxf, ref DXFLAYERS layers);

        [DllImport("MDxf3LibW.dll")]
        private static extern int SaveDXFLayers(IntPtr dxf, ref DXFLAYERS layers, string destFolder, int saveAttributes);

        [DllImport("MDxf3LibW.dll")]
        private static extern int DrawDXF(IntPtr hdc, int x, int y, int width, int height, string dxfFile, int orientation, int leftRight, int upDown, double rotate);

        /// <summary>
        /// Create an Image from a DXF file
        /// </summary>
        /// <param name="dxfFile">Il file da cui caricare il disegno</param>
        /// <param name="width">Image Width</param>
        /// <param name="height">Image Height</param>
        /// <param name="orientation">Se true, applica le impostazioni CS di FPPro alle coordinate del file</param>
        /// <param name="leftRight">Ribalta il disegno orizzontalmente (mantiene i colori stabiliti dai layer)</param>
        /// <param name="upDown">Ribalta il disegno verticalmente  (mantiene i colori stabiliti dai layer)</param>
        /// <param name="rotate">Ruota il disegno in senso orario</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static Image CreateImageFromFile(string dxfFile, int width, int height, bool orientation, bool leftRight, bool upDown, double rotate)
        {
            // The bitmap goes back to the caller, who owns and must dispose it; only the Graphics
            // is disposed here.
            Bitmap img = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(img);
            try
            {
                // The device context stays locked until ReleaseHdc, so the inner finally releases
                // it before the outer finally disposes the Graphics.
                IntPtr hdc = g.GetHdc();
                try
                {
                    // The native drawing call takes ints, so each bool becomes 1 or 0, and the
                    // whole bitmap area from 0,0 is used.
                    DrawDXF(hdc, 0, 0, width, height, dxfFile, orientation ? 1 : 0, leftRight ? 1 : 0, upDown ? 1 : 0, rotate);
                }
                finally
                {
                    g.ReleaseHdc(hdc);
                }
            }
            finally
            {
                g.Dispose();
            }
            return img;
        }

        /// <summary>
        /// Create an Image from a DXF file
        /// </summary>
        /// <param name="dxfFile">Il file da cui caricare il disegno</param>
        /// <param name="size">Image Size</param>
        /// <param name="orientation">Se true, applica le impostazioni CS di FPPro alle coordinate del file</param>
        /// <param name="leftRight">Ribalta il disegno orizzontalmente (mantiene i colori stabiliti dai layer)</param>
        /// <param name="upDown">Ribalta il disegno verticalmente  (mantiene i colori stabiliti dai layer)</param>
        /// <param name="rotate">Ruota il disegno in senso orario</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static Image CreateImageFromFile(string dxfFile, Size size, bool orientation, bool leftRight, bool upDown, double rotate)
        {
            return CreateImageFromFile(dxfFile, size.Width, size.Height, orientation, leftRight, upDown, rotate);
        }

        public static FPProDXFFile CreateFromFile(string dxfFile, string layer, bool orientation, bool filterText)
        {
            // If CreateDXF returns IntPtr.Zero, the private constructor throws
            // ArgumentNullException; the catch then calls FreeDXF on that handle, ignores any
            // error from it and rethrows the original exception.
            IntPtr hDXF = CreateDXF(dxfFile, layer, orientation ? 1 : 0, filterText ? 1 : 0);
            try
            {
                return new FPProDXFFile(hDXF);
            }
            catch
            {
                try
                {
                    FreeDXF(hDXF);
                }
                catch
                {
                }
                throw;
            }
        }

        #region Struct DXFLAYERS
        /// <summary>
        /// Sequential layout keeps an int count followed by a pointer, which ReadLayers reads as an
        /// array of pointers to ANSI strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DXFLAYERS
        {
            public int item;
            public IntPtr name;
        }
        #endregion

        /// <summary>
        /// Set only by the constructor; every native DXF call on this instance uses this handle.
        /// </summary>
        private readonly System.IntPtr _hDXF = System.IntPtr.Zero;

        /// <summary>
        /// Shared by Dispose and the finalizer through CleanUp, so FreeDXF runs at most once per
        /// instance.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Private so that instances come only from CreateFromFile, which never passes a zero
        /// handle without the exception below.
        /// </summary>
        private FPProDXFFile(IntPtr hDXF)
        {
            if ((hDXF == System.IntPtr.Zero))
            {
                throw new ArgumentNullException("hDXF", "FPProDXFFile Handle not valid");
            }
            this._hDXF = hDXF;
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        /// <remarks></remarks>
        ~FPProDXFFile()
        {
            // Frees the native handle when Dispose was never called.
            CleanUp();
        }

        private void CleanUp()
        {
            if (!_disposed)
            {
                FreeDXF(_hDXF);
                this._disposed = true;
            }
        }

        #region DXF Utilities

        public string[] ReadLayers()
        {
            IntPtr lrs = CreateDXFLayers(null, 0);
            if ((lrs == System.IntPtr.Zero))
            {
                throw new ApplicationException("CreateDXFLayers() failed in FPProDXFFile.ReadLayers()");
            }
            try
            {
                // PtrToStructure makes a managed copy; ReadDXFLayers writes into that copy by ref,
                // and the count and name pointer below are read from it.
                DXFLAYERS layer = (DXFLAYERS)Marshal.PtrToStructure(lrs, typeof(DXFLAYERS));
                var check = ReadDXFLayers(this._hDXF, ref layer);
                if (check < 0)
                    throw new ApplicationException(String.Format("ReadDXFLayers() failed in FPProDXFFile.ReadLayers() with error {0}", check));
                // The layer.item count sizes the result; a count of zero returns an empty array.
                string[] layers = new String[layer.item];
                for (int i = 0; i < layer.item; i++)
                {
                    // Names are pointers spaced IntPtr.Size apart, so on a 64-bit process i = 2
                    // reads at byte offset 16; each string is copied into managed memory before
                    // FreeDXFLayers runs.
                    layers[i] = Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(layer.name, IntPtr.Size * i));
                }
                return layers;
            }
            finally
            {
                // Errors from freeing are swallowed so they cannot replace the returned array or
                // an exception already thrown.
                try
                {
                    FreeDXFLayers(lrs);
                }
                catch
                {
                }
            }
        }

        public void SaveLayers(string destFolder, string[] layers, bool saveAttributes)
        {
            // A null layers array is passed as a count of 0 rather than failing on Length.
            IntPtr lrs = CreateDXFLayers(layers, (layers != null ? layers.Length : 0));
            if (lrs == System.IntPtr.Zero)
                throw new ApplicationException("CreateDXFLayers() failed in FPProDXFFile.SaveLayers()");
            try
            {
                DXFLAYERS layer = (DXFLAYERS)Marshal.PtrToStructure(lrs, typeof(DXFLAYERS));
                // A negative result from the native save is the only failure test; zero and
                // positive values are accepted.
                var check = SaveDXFLayers(this._hDXF, ref layer, destFolder, saveAttributes ? 1 : 0);
                if (check < 0)
                    throw new ApplicationException(String.Format("SaveDXFLayers() failed in FPProDXFFile.SaveLayers() with error {0}", check));
            }
            finally
            {
                try
                {
                    FreeDXFLayers(lrs);
                }
                catch
                {
                }
            }
        }

        #endregion


        /// <summary>
        /// Releases the native DXF handle
        /// </summary>
        /// <remarks></remarks>
        public void Dispose()
        {
            // Exceptions from CleanUp are swallowed, and GC.SuppressFinalize still runs
            // afterwards, so the finalizer never retries the free.
            try
            {
                CleanUp();
            }
            catch
            {
                // Prevent exception on Dispose
            }
            GC.SuppressFinalize(this);
        }

    }
}
