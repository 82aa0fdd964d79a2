/*
 * Builds WPF GeometryVisualizer preview controls for the IRD files in the configured IRD folder,
 * and saves per-user custom IRD rule files under a numbered name. GetIrdControlDrawed fills the
 * shared _IrdList from the folder and draws one draggable preview per file. The sash methods then
 * build or resize the drop-target list _geomListAnte, using entries of _IrdList and the reader in
 * m_readIrdClass, so one of the methods that set those must run first. SaveCustomIrd refuses rules
 * already present in one of the user's custom files, picks the next free progressive name, creates
 * the file and writes the rules into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaRio.Model;
using System.Windows.Controls;
using Geometry.UI.gmUI;
using System.Windows;
using ReadPrmLib;
using System.Windows.Media;
using System.Windows.Data;
using System.Drawing;
using System.Collections;
using System.IO;
using ResourceLibrary.Constants;
using FppLogManager;
using Point = System.Drawing.Point;
using Brushes = System.Windows.Media.Brushes;

namespace CysaRio.BO
{
    public class BOIrd
    {
        #region Variabili

        /// <summary>
        /// Shared IRD list. GetIRDList clears and refills this same instance, and the sash methods
        /// and GetIndexSelected read entries from it by position.
        /// </summary>
        private List<Ird> _IrdList;
        /// <summary>
        /// Reader used for every drawing call. GetIrdControlDrawed, both GetIrdCD overloads and the
        /// growing branch of ModificaIrdControlDrawedSash create a new one. GetIrdControlDrawedSash
        /// and GetIRDCDSashModified only reuse the current one, so they need an earlier call to one
        /// of those methods.
        /// </summary>
        private ReadIRDClass m_readIrdClass;
        /// <summary>
        /// Sash panel list. GetIrdControlDrawedSash and GetIRDCDSashModified replace it with a new
        /// list, and ModificaIrdControlDrawedSash grows or shrinks that same list in place.
        /// </summary>
        private List<GeometryVisualizer> _geomListAnte;

        /// <summary>
        /// Recupera la lista dei gli IRD correntemente visualizzabili nel nodo delle finestre delle ante
        /// </summary>
        public List<GeometryVisualizer> GeomListAnte
        {
            // Returns the live list, not a copy, so callers see later changes made by
            // ModificaIrdControlDrawedSash.
            get { return _geomListAnte; }
        }

        /// <summary>
        /// Percorso dov'è alloggiato il parametro IRD
        /// </summary>
        public readonly string IrdPath = DorraLor.Core.FPPro.FPProIni.System.IRDPath;

        #endregion

        #region Costruttore

        /// <summary>
        /// Starts with an empty IRD list, so methods that read _IrdList.Count before any load get
        /// zero rather than a null reference.
        /// </summary>
        public BOIrd()
        {
            _IrdList = new List<Ird>();
            // Starts the shared log under the name "BOPrm". GetCustomIrdFileName writes its
            // warning through this log.
            FppLogManager.LogManager.InitLog("BOPrm");
        }

        #endregion

        #region METODI

        /// <summary>
        /// Metodo per il prelevamento di tutti gli IRD
        /// </summary>
        /// <param name="TypeOpening">Codice di interesse</param>
        /// <param name="Orientation">Orientamento. 0 = scorrevoli orizzontali, 1 = scorrevoli verticali</param>
        /// <param name="customIrd">Indica se devono essere presi in considerazione gli IRD Custom </param>
        /// <returns></returns>
        public List<GeometryVisualizer> GetIrdControlDrawed(int TypeOpening, int Orientation, bool customIrd)
        {
            // Reloads the file list for the chosen orientation. TypeOpening is not read anywhere
            // in this method.
            _IrdList = GetIRDList(Orientation, customIrd);
            m_readIrdClass = new ReadIRDClass();
            List<GeometryVisualizer> AllIrdGeometryList = new List<GeometryVisualizer>();

            GeometryVisualizer geom = null;

            int j = 0;
            foreach (Ird ird in _IrdList)
            {
                geom = new GeometryVisualizer();
                // Every control built in one call gets the same Name, the prefix plus the list
                // count. Id, taken from j, holds each file's position in _IrdList.
                geom.Name = CysaRio_Constants.IRD_NAME_IDENTIFIER_PREFIX + _IrdList.Count;
                geom.ToolTip = ird.FileName;
                geom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_IRD;
                geom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_IRD;
                geom.HorizontalAlignment = HorizontalAlignment.Left;
                geom.VerticalAlignment = VerticalAlignment.Top;
                geom.ShowGridLines = true;
                // The Ird object stored in Tag stays attached to the control, so it can be read
                // back from the control later.
                geom.Tag = ird;
                geom.BorderBrush = Brushes.LightGray;
                geom.BorderThickness = new Thickness(1.0);
                geom.Id = j;

                // The binding has no source set, so WPF resolves "DragSourceIRD" against the
                // control's DataContext.
                Binding bindDrag = new Binding("DragSourceIRD");
                //Impostare l'Handler agli oggetti grafici
                ResourceLibrary.Control.DragAndDrop.DragSourceBehaviour.DragGiveFeedback += DragSourceBehaviour_DragGiveFeedback;
                // The subscription on the line above attaches the cursor feedback handler to the
                // behaviour's static event. This line then binds the drag source property of each
                // preview to the "DragSourceIRD" path.
                geom.SetBinding(ResourceLibrary.Control.DragAndDrop.DragSourceBehaviour.DragSourceProperty, bindDrag);

                // Creo il rettangolo
                Rectangle newRect = new Rectangle();
                // The rectangle is a System.Drawing.Rectangle struct, used only to pass a size to
                // the reader.
                newRect.Width = 50;
                newRect.Height = 50;

                // Dimensioni della vetrata
                Point[] arrayRef = new Point[4];
                // The four corners of the control, in the order (0,0), (0,H), (W,H), (W,0). Width
                // and Height are cast to int, so fractional sizes are cut off.
                arrayRef[0].X = 0;
                arrayRef[0].Y = 0;
                arrayRef[1].X = 0;
                arrayRef[1].Y = (int)geom.Height;
                arrayRef[2].X = (int)geom.Width;
                arrayRef[2].Y = (int)geom.Height;
                arrayRef[3].X = (int)geom.Width;
                arrayRef[3].Y = 0;

                // The reader draws into geom, which is passed by ref. It gets the file name
                // relative to IrdPath, the corner array, the rectangle and a final numeric
                // argument.
                m_readIrdClass.ReadIRDWpfSquare(ird.FileName, IrdPath, ref geom, arrayRef, newRect, 10);

                j++;

                AllIrdGeometryList.Add(geom);
            }

            return AllIrdGeometryList;
        }

        /// <summary>
        /// Restituisce il controllo dell'IRD passato (ancora senza ante)
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public GeometryVisualizer GetIrdCD(String fileName)
        {
            // A new reader is created here, so this overload works even if no list has been loaded
            // yet.
            m_readIrdClass = new ReadIRDClass();

            GeometryVisualizer geom = null;

            geom = new GeometryVisualizer();
            // Name uses the current _IrdList count, which is zero if no list has been loaded.
            geom.Name = CysaRio_Constants.IRD_NAME_IDENTIFIER_PREFIX+_IrdList.Count;
            geom.ToolTip = fileName;
            geom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_IRD_EDITOR;
            geom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_IRD_EDITOR;
            geom.HorizontalAlignment = HorizontalAlignment.Center;
            geom.VerticalAlignment = VerticalAlignment.Center;
            geom.ShowGridLines = true;
            geom.BorderBrush = Brushes.LightGray;
            geom.BorderThickness = new Thickness(0.0);
            geom.Background = Brushes.Transparent;
            // The control is disabled and has no border, so it shows the IRD only and does not
            // take input.
            geom.IsEnabled = false;
            geom.Id = 0;

            // Creo il rettangolo
            Rectangle newRect = new Rectangle();
            newRect.Width = 350;
            newRect.Height = 350;

            // Dimensioni della vetrata
            Point[] arrayRef = new Point[4];
            arrayRef[0].X = 0;
            arrayRef[0].Y = 0;
            arrayRef[1].X = 0;
            arrayRef[1].Y = (int)geom.Height;
            arrayRef[2].X = (int)geom.Width;
            arrayRef[2].Y = (int)geom.Height;
            arrayRef[3].X = (int)geom.Width;
            arrayRef[3].Y = 0;

            // Any failure while reading is replaced by a generic exception with a fixed message,
            // and the original exception and its details are lost.
            try
            {
                m_readIrdClass.ReadIRDWpfSquare(fileName, IrdPath, ref geom, arrayRef, newRect, 20);
            }
            catch (Exception)
            {
                throw new Exception("Errore lettura formato IRD");
            }

            return geom;
        }

        /// <summary>
        /// Restituisce il controllo dell'IRD passato (ancora senza ante)
        /// </summary>
        /// <param name="currentIrd"></param>
        /// <returns></returns>
        public GeometryVisualizer GetIrdCD(Ird currentIrd)
        {
            // Same shape as the string overload, but the reader takes the Ird object itself
            // instead of a file name under IrdPath.
            m_readIrdClass = new ReadIRDClass();

            GeometryVisualizer geom = null;

            geom = new GeometryVisualizer();
            geom.Name = CysaRio_Constants.IRD_NAME_IDENTIFIER_PREFIX + _IrdList.Count;
            geom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_IRD_EDITOR;
            geom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_IRD_EDITOR;
            geom.HorizontalAlignment = HorizontalAlignment.Center;
            geom.VerticalAlignment = VerticalAlignment.Center;
            geom.ShowGridLines = true;
            // Unlike the string overload, this control stays enabled, accepts drops and has a
            // white background and margins.
            geom.AllowDrop = true;
            geom.BorderBrush = Brushes.Transparent;
            geom.BorderThickness = new Thickness(0.0);
            geom.Background = Brushes.White;
            geom.Margin = new Thickness(5,25,5,15);
            geom.Padding = new Thickness(0, 0, 0, 0);
            geom.Id = 0;

            // Creo il rettangolo
            Rectangle newRect = new Rectangle();
            newRect.Width = 450;
            newRect.Height = 300;

            
            Point[] arrayRef = new Point[4];
            arrayRef[0].X = 0;
            arrayRef[0].Y = 0;
            arrayRef[1].X = 0;
            arrayRef[1].Y = (int)geom.Height;
            arrayRef[2].X = (int)geom.Width;
            arrayRef[2].Y = (int)geom.Height;
            arrayRef[3].X = (int)geom.Width;
            arrayRef[3].Y = 0;

            try
            {
                // Read errors are rethrown as the same generic exception used by the string
                // overload.
                m_readIrdClass.ReadIRDWpfSquare(currentIrd, ref geom, arrayRef, newRect, 20); 
            }
            catch (Exception)
            {
                throw new Exception("Errore lettura formato IRD");
            }

            return geom;
        }

        /// <summary>
        /// Metodo per il prelevamento di tutti gli IRD
        /// </summary>
        /// <returns></returns>
        public List<GeometryVisualizer> GetIrdControlDrawedSash(int SelectedOrientation, int NumSash)
        {
            // Replaces any earlier sash list, so references to the old list handed out earlier are
            // no longer updated.
            _geomListAnte = new List<GeometryVisualizer>();
            GeometryVisualizer geom = null;

            // A NumSash of zero or less yields an empty list. SelectedOrientation is not read
            // anywhere in this method.
            for (int i = 0; i < NumSash; i++)
            {
                geom = new GeometryVisualizer();
                // Names use the loop index, so panels are numbered from the prefix plus 0 to the
                // prefix plus NumSash minus 1.
                geom.Name = CysaRio_Constants.IRD_NAME_IDENTIFIER_PREFIX + i;
                geom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_SASH;
                geom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_SASH;
                geom.HorizontalAlignment = HorizontalAlignment.Left;
                geom.VerticalAlignment = VerticalAlignment.Top;
                geom.ShowGridLines = true;
                geom.AllowDrop = true;
                // Every new sash starts with the first loaded IRD. ElementAt(0) throws if _IrdList
                // is empty.
                geom.Tag = _IrdList.ElementAt(0);
                geom.Id = 0;

                Binding bindDrop = new Binding("DropSourceIRD");
                // Each sash panel becomes a drop target bound to the "DropSourceIRD" path on its
                // DataContext.
                geom.SetBinding(ResourceLibrary.Control.DragAndDrop.DropTargetBehaviour.DropTargetProperty, bindDrop);

                // Creo il rettangolo
                Rectangle newRect = new Rectangle();
                newRect.Width = 50;
                newRect.Height = 50;

                // Dimensioni della vetrata
                Point[] arrayRef = new Point[4];
                arrayRef[0].X = 0;
                arrayRef[0].Y = 0;
                arrayRef[1].X = 0;
                arrayRef[1].Y = (int)geom.Height;
                arrayRef[2].X = (int)geom.Width;
                arrayRef[2].Y = (int)geom.Height;
                arrayRef[3].X = (int)geom.Width;
                arrayRef[3].Y = 0;

                // Uses the reader left by an earlier call, so it throws if m_readIrdClass has not
                // been created yet.
                m_readIrdClass.ReadIRDWpfSquare(_IrdList.ElementAt(0).FileName, IrdPath, ref geom, arrayRef, newRect, 10);

                _geomListAnte.Add(geom);
            }

            return _geomListAnte;
        }

        /// <summary>
        /// Rebuilds the sash list from explicit file names. Each name is given without extension,
        /// and ".IRD" is appended before reading.
        /// </summary>
        public List<GeometryVisualizer> GetIRDCDSashModified(string[] selectedFileNames)
        {
            _geomListAnte = new List<GeometryVisualizer>();
            GeometryVisualizer geom = null;
            // Maps each name to a position in _IrdList, which must already hold the files for
            // these names.
            short[] IndexIrdSelected = GetIndexSelected(selectedFileNames);

            if( selectedFileNames.Length != IndexIrdSelected.Length)
                return null;

            for (int i = 0; i < selectedFileNames.Length; i++)
            {
                geom = new GeometryVisualizer();
                geom.Name = CysaRio_Constants.IRD_NAME_IDENTIFIER_PREFIX + i;
                geom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_SASH;
                geom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_SASH;
                geom.HorizontalAlignment = HorizontalAlignment.Left;
                geom.VerticalAlignment = VerticalAlignment.Top;
                geom.ShowGridLines = true;
                geom.AllowDrop = true;
                // Tag and Id come from the matched list entry, but the drawing reads
                // selectedFileNames[i] plus ".IRD" directly. The two agree only when the
                // contains-match in GetIndexSelected picked the intended file.
                geom.Tag = _IrdList.ElementAt(IndexIrdSelected[i]);
                geom.Id = IndexIrdSelected[i];

                Binding bindDrop = new Binding("DropSourceIRD");
                geom.SetBinding(ResourceLibrary.Control.DragAndDrop.DropTargetBehaviour.DropTargetProperty, bindDrop);

                // Creo il rettangolo
                Rectangle newRect = new Rectangle();
                newRect.Width = 50;
                newRect.Height = 50;

                // Dimensioni della vetrata
                Point[] arrayRef = new Point[4];
                arrayRef[0].X = 0;
                arrayRef[0].Y = 0;
                arrayRef[1].X = 0;
                arrayRef[1].Y = (int)geom.Height;
                arrayRef[2].X = (int)geom.Width;
                arrayRef[2].Y = (int)geom.Height;
                arrayRef[3].X = (int)geom.Width;
                arrayRef[3].Y = 0;

                // Reuses the existing reader, like GetIrdControlDrawedSash.
                m_readIrdClass.ReadIRDWpfSquare(selectedFileNames[i]+".IRD", IrdPath, ref geom, arrayRef, newRect, 10);

                _geomListAnte.Add(geom);
            }

            return _geomListAnte;
        }

        /// <summary>
        /// Restituisce un array d'interi che rappresentano gli indici degli IRD all'interno della lista private
        /// _IrdList
        /// </summary>
        /// <param name="filesName"></param>
        /// <returns></returns>
        private short[] GetIndexSelected(string[] filesName)
        {
            // The array always has one slot per input name, and a slot stays 0 when nothing
            // matches. So an unknown name maps to the first IRD in the list.
            short[] result = new short[filesName.Length];
            for (int i = 0; i < filesName.Length; i++)
            {
                short j = 0;
                for (; j < _IrdList.Count; j++)
                {
                    // The match is a substring test and the first match wins. For example, "AB"
                    // matches "XAB.IRD" if that file comes before "AB.IRD" in the list.
                    if (_IrdList[j].FileName.Contains(filesName[i]))
                    {
                        result[i] = j;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Restituisce la lista di ante che verranno graficamente rappresentate. Se l'indice
        /// non è zero allora aggiunge o rimuove ante (e relativi pannelli grafici)
        /// </summary>
        /// <param name="numAnta"></param>
        /// <returns></returns>
        public List<GeometryVisualizer> ModificaIrdControlDrawedSash(int numAnta)
        {
            // A null list or a count below 1 leaves the list unchanged and returns it as it is,
            // which may be null.
            if (_geomListAnte == null || numAnta < 1)
            {
                return _geomListAnte;
            }

            // Example: with 3 panels, numAnta 5 adds 2 panels, while numAnta 2 removes the last 1.
            // An equal count calls RemoveRange with count zero, which changes nothing.
            int numGeomList = _geomListAnte.Count;

            if (numAnta > numGeomList)
            {
                m_readIrdClass = new ReadIRDClass();

                GeometryVisualizer geom = null;

                // Only the missing panels are added. Like new sashes elsewhere, each is tagged
                // with and drawn from the first IRD.
                for (int i = 0; i < numAnta - numGeomList; i++)
                {
                    geom = new GeometryVisualizer();
                    // Added panels are named from the prefix plus 0 again, so their names can
                    // repeat those of existing panels.
                    geom.Name = CysaRio_Constants.IRD_NAME_IDENTIFIER_PREFIX + i;
                    geom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_SASH;
                    geom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_SASH;
                    geom.HorizontalAlignment = HorizontalAlignment.Left;
                    geom.VerticalAlignment = VerticalAlignment.Top;
                    geom.ShowGridLines = true;
                    geom.AllowDrop = true;
                    geom.Tag = _IrdList.ElementAt(0);
                    geom.Id = 0;

                    Binding bindDrop = new Binding("DropSourceIRD");
                    geom.SetBinding(ResourceLibrary.Control.DragAndDrop.DropTargetBehaviour.DropTargetProperty, bindDrop);

                    // Creo il rettangolo
                    Rectangle newRect = new Rectangle();
                    newRect.Width = 50;
                    newRect.Height = 50;

                    // Dimensioni della vetrata
                    Point[] arrayRef = new Point[4];
                    arrayRef[0].X = 0;
                    arrayRef[0].Y = 0;
                    arrayRef[1].X = 0;
                    arrayRef[1].Y = (int)geom.Height;
                    arrayRef[2].X = (int)geom.Width;
                    arrayRef[2].Y = (int)geom.Height;
                    arrayRef[3].X = (int)geom.Width;
                    arrayRef[3].Y = 0;

                    m_readIrdClass.ReadIRDWpfSquare(_IrdList.ElementAt(0).FileName, IrdPath, ref geom, arrayRef, newRect, 10);

                    _geomListAnte.Add(geom);
                }
            }
            else 
            {
                // Keeps the first numAnta panels and drops the rest. For example, 5 panels with
                // numAnta 2 calls RemoveRange(2, 3).
                _geomListAnte.RemoveRange(numAnta, numGeomList - numAnta);
            }

            return _geomListAnte;
        }

        private List<Ird> GetIRDList(int orientation, bool custom)
        {
            // Clears the shared list before refilling it, so anything holding this list sees the
            // new contents.
            _IrdList.Clear();

            String pre = String.Empty;

            // Orientation 0 selects the horizontal sliding pattern and 1 the vertical one. The
            // pattern is a file-name prefix joined with the IRD extension constant.
            if (orientation == 0)
            {
                pre = CysaRio_Constants.CONST_TMP_SCORR_PREFIX + CysaRio_Constants.CONST_TMP_IRD_EXT;
            }
            else if (orientation == 1)
            {
                pre = CysaRio_Constants.CONST_TMP_SCORR_VERTICAL_PREFIX + CysaRio_Constants.CONST_TMP_IRD_EXT;
            }

            // Only bare file names are kept, without the directory, so later reads combine them
            // with IrdPath again.
            IEnumerable<String> _FilesName = Directory.EnumerateFiles(IrdPath, pre).Select(Path.GetFileName);

            foreach (var item in _FilesName)
            {
                if (custom)
                {
                    _IrdList.Add(new Ird { FileName = item });//considero tutti gli IRD (standard + customers)
                }
                else if (item.Length <= 12)
                {
                    _IrdList.Add(new Ird { FileName = item }); //considero solo gli IRD standard
                }
            }

            return _IrdList;
        }

        /// <summary>
        /// Shows a hand cursor while a GeometryVisualizer selected in a ListView is dragged with a
        /// drop effect that is not None. Setting Handled stops WPF from applying its default
        /// cursor.
        /// </summary>
        void DragSourceBehaviour_DragGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            try
            {
                if (sender != null && sender is System.Windows.Controls.ListView)
                {
                    ListView item = sender as ListView;
                    if (item.SelectedItem != null)
                    {
                        if (item.SelectedItem is GeometryVisualizer && e.Effects != DragDropEffects.None)//Se non ci sono effetti evito di effettuare il settaggio del cursore
                        {
                            if (item.SelectedItem != null)
                            {
                                if (item.SelectedItem is UIElement)
                                {
                                    System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Hand);
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // If anything throws, the handler falls back to WPF's default drag cursors.
                e.UseDefaultCursors = true;
            }
        }


        #endregion

        #region PERSONALIZZAZIONE IRD

        /// <summary>
        /// Restituisce il nome del file IRD custom in base alla tipologia di IRD (orizzonale o verticale) corrente
        /// </summary>
        /// <returns></returns>
        public string GetCustomIrdFileName()
        {
            // With no argument, the horizontal prefix is used.
            return GetCustomIrdFileName(0);//default orizzontale
        }

        /// <summary>
        /// Restituisce il nome del file IRD custom in base all'orientamento passato come parametro
        /// </summary>
        /// <param name="orientation"></param>
        /// <returns></returns>
        public string GetCustomIrdFileName(int orientation) 
        {
            string customIrdName = "SCORR-";

            if (orientation == 1)
            {
                customIrdName = "SCORV-";
            }

            string userName = Environment.UserName;
            // Dots in the user name become underscores. For example, user "a.b" gives the prefix
            // "SCORR-a_b".
            customIrdName += userName.Replace('.', '_');

            // The trailing wildcard finds every file of this user for this orientation. That
            // includes progressives 00 to 99.
            string[] irdList = Directory.GetFiles(IrdPath, customIrdName + "*");

            if (irdList.Length > 0)
            {
                // The progressive is read from the last path in the returned array. The two
                // characters at Length-6 are the "NN" in a name ending in "-NN.IRD".
                string currentName = irdList[irdList.Length-1];
                string currentProgr = currentName.Substring(currentName.Length - 6, 2);
                int progr = 0;
                if (!WPFUtilities.Validations.NumericValidation.isNumericInt(currentProgr, ref progr))
                {
                    throw new FormatException("Numero progressivo IRD errato");
                }
                // Compares the progressive with the file count minus one. For example, 3 files
                // whose last progressive is 05 give an offset of 3, and only a warning is logged.
                int offset = progr - ( irdList.Length - 1 );
                if( offset != 0 )
                {
                    FppLogManager.LogManager.WriteLogWarning("[WARNING]C'è una differenza di di " + offset + " unità tra il numero di IRD Custom generati ed il suo progressivo");
                }

                // The next name takes the progressive plus one, padded to two digits. For example,
                // 07 becomes "-08". From 99 the name gets "-100" and then the exception below is
                // thrown.
                progr = progr + 1;
                customIrdName += (progr < 10) ? ("-0" + progr) : "-" + progr.ToString();
                if (progr > 99)
                {
                    throw new FormatException("E' stato superato il numero massimo di IRD personalizzabili");
                }
                
            }
            else
            {
                // A user's first custom file gets progressive 00.
                customIrdName += "-00";
            }

            customIrdName += ".IRD";

            // The whole name is uppercased. For example, user "a.b" with no earlier files gets
            // "SCORR-A_B-00.IRD".
            return customIrdName.ToUpper();
        }

        /// <summary>
        /// Controlla che non esista già un IRD con le stesse caratteristiche prima di effettuare il salvataggio
        /// </summary>
        /// <param name="currIrd"></param>
        /// <param name="fileFoundExist"></param>
        /// <returns>false per indicare che non esiste un IRD che rispetti queste caratteristiche</returns>
        private bool CheckExistentIRD(int orientation, Ird currIrd, out string fileFoundExist)
        {
            // Returns true when one of this user's files for the orientation already holds the
            // same rule lines. fileFoundExist names the last file in which any single line
            // matched, even when false is returned.
            fileFoundExist = "";

            string customIrdName = "SCORR-";

            if (orientation == 1)
            {
                customIrdName = "SCORV-";
            }

            string userName = Environment.UserName;
            customIrdName += userName.Replace('.', '_');

            string[] irdList = Directory.GetFiles(IrdPath, customIrdName + "*");
            
            //legge le righe delle custom rules
            string[] currIrdRules = ReadPrmLib.WriteIRDClass.WriteIrdRules(currIrd);

            if (irdList.Length > 0)
            {
                // Confronto il contenuto dei file.
                String firstIrdInLine = String.Empty;
                String secondIrdInLine = String.Empty;
                int currMatching;

                for (int i = 0; i < irdList.Length; i++)
                {
                    currMatching = 0;
                    //Leggo le linee dell ard corrente
                    var irdLines = File.ReadAllLines(irdList[i]);
                    //Se i numeri di righe dello ard corrente sono diversi dall ars che devo inserire allora skippo il seguente.
                    if (irdLines.Length != currIrdRules.Length)
                    {
                        // A file with a different number of lines can never match, so it is
                        // skipped without comparing lines.
                        continue;
                    }

                    // Confronto il contenuto della prima linea del primo ard passatomi
                    for (int j = 0; j < currIrdRules.Length; j++)
                    {
                        // Spaces are removed before comparing, so lines that differ only in
                        // spacing count as equal.
                        firstIrdInLine = currIrdRules[j].Replace(" ", "").Trim();

                        for (int k = 0; k < irdLines.Length; k++)
                        {
                            secondIrdInLine = irdLines[k].Replace(" ", "").Trim();
                            if (firstIrdInLine.Equals(secondIrdInLine))
                            {
                                //Trovato un matching
                                currMatching++;
                                fileFoundExist = irdList[i];
                                // Stops at the first equal line. A line in the file can still
                                // match more than one rule line, because the inner search starts
                                // again for each rule.
                                break;
                            }
                        }//end for nascosto
                    }//end for
                    //Se tutti i matching sono stati raggiunti allora è un caso di fallimento
                    if (currMatching == irdLines.Length)
                    {
                        return true;
                    }
                }//end for
            }//end if
            return false;
        }

        /// <summary>
        /// Prima di salvare il file custom controlla che non esista un file con le stesse regole e lancia una 
        /// eccezione in caso contrario.Effettua il salvataggio del parametro regole in caso contrario.
        /// </summary>
        /// <param name="orientation"></param>
        /// <param name="customIrd"></param>
        public void SaveCustomIrd(int orientation, Ird customIrd)
        {
            String matchingFileName = string.Empty;
            
            //controllo se esiste gia un ird con le stesse caratteristiche
            if (CheckExistentIRD(orientation, customIrd, out matchingFileName))
            { 
                throw new FileFormatException(FppTranslator.FppTranslatorMsg.GetValue("IRD_RULES_EXIST", "")+ matchingFileName);
            }

            // The name is computed only after the duplicate check, and from the folder as it is at
            // this moment.
            string newCustomIrdFilePath = Path.Combine(IrdPath, GetCustomIrdFileName(orientation));
            
            // Creating the file first makes the save fail with an exception if that name already
            // exists. File.WriteAllLines below would otherwise overwrite the existing file without
            // warning.
            SaveFile(newCustomIrdFilePath);

            string[] newRules = ReadPrmLib.WriteIRDClass.WriteIrdRules(customIrd);

            // Fills the empty file just created with the rule lines.
            File.WriteAllLines(newCustomIrdFilePath, newRules);
        }

        /// <summary>
        /// Se non esiste effettua il salvataggio del file, else propaga un exception
        /// </summary>
        /// <param name="path"></param>
        private void SaveFile(string path)
        {
            if (!File.Exists(path))
            {
                // File.Create returns an open stream. Closing it releases the handle so the later
                // write can open the same file.
                File.Create(path).Close();
            }
            else
            {
                // An existing file is never overwritten, and this exception is thrown instead.
                throw new IOException("Attenzione !!!  File già presente");
            }

        }
        #endregion
    }
}
