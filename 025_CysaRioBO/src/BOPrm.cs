/*
 * Builds WPF GeometryVisualizer tiles for PRM drawings: a catalogue of drag sources, a row of sash
 * drop targets, and handle previews. The constructor sets up the static QueryHandler and the PRM
 * folder. getPrmList then fills the shared _PrmList, which later methods index by position, and
 * each tile's Id holds that position. m_readPrmClass is created only by GetPrmControlDrawed,
 * GetPrmCDSashModifyTO and the growing branch of ModificaPrmControlDrawedSash, so one of these
 * must run before the handle or sash builders that draw through it. The sash tiles live in
 * _geomListAnte, which the sash methods replace or resize and GeomListAnte exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaRio.Model;
using ReadPrmLib;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using System.Reflection;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Geometry.UI.gmUI;
using ResourceLibrary.Constants;
using System.Collections.ObjectModel;

namespace CysaRio.BO
{
    public class BOPrm
    {
        /// <summary>
        /// Catalogue filled by getPrmList. That same instance is handed to callers, so each reload
        /// clears and refills lists they already hold.
        /// </summary>
        private List<Prm> _PrmList;
        /// <summary>
        /// Shared PRM reader. It is null until one of the methods that constructs it has run, and
        /// the handle and sash builders reuse it without creating it.
        /// </summary>
        private ReadPrmClass m_readPrmClass;
        /// <summary>
        /// Folder the PRM files are drawn from. It is readonly, so only the constructor can extend
        /// it with OPEN_EXT.
        /// </summary>
        public readonly string PrmPath = FPProIni.System.PRMPath;
        /// <summary>
        /// Current sash tiles. It is null until GetPrmControlDrawedSash or GetPrmCDSashModified
        /// builds it, and ModificaPrmControlDrawedSash then resizes that same list.
        /// </summary>
        private List<GeometryVisualizer> _geomListAnte;

        #region constructor

        /// <summary>
        /// Must run before the value getters, because it initialises the static QueryHandler that
        /// GetHNDValues and GetLCKValues query through.
        /// </summary>
        public BOPrm(bool SighInt)
        {
            _PrmList = new List<Prm>();
            //initialize database connection
            string connString = FPPDbConnIni.FPPro.ConnectionString;
            // DbType 1 selects the MySQL connection string, and any other value keeps the default
            // one.
            if (FPProIni.System.DbType == 1)
            {
                connString = FPPDbConnIni.FPProMySql.ConnectionString;
            }
            QueryHandler.InitQueryHandler(connString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            // With SighInt false, every drawing in this instance is read from the OPEN_EXT
            // subfolder of the configured PRM path.
            if (!SighInt)
            {
                PrmPath = System.IO.Path.Combine(PrmPath, @"OPEN_EXT\");
            }
        }

        #endregion constructor

        /// <summary>
        /// Empties and refills the shared _PrmList from PrmFilesData for the given orientation and
        /// type, then returns that same list, not a copy.
        /// </summary>
        public List<Prm> getPrmList(int orientation, int typeId)
        {
            _PrmList.Clear();
            string mName = string.Format("Prm_{0}.PRM", FPProIni.System.StartPath);

            _PrmList.AddRange(PrmFilesData.Read(orientation, typeId));
            return _PrmList;
        }

        /// <summary>
        /// Gives the same catalogue as getPrmList, with the same effect on the shared list.
        /// </summary>
        public List<Prm> GetDecorPrmList(int orientation, int typeId)
        {
            return getPrmList(orientation, typeId);
        }

        /// <summary>
        /// Ritorna la lista di Prm solo x il loro disegno
        /// </summary>
        /// <returns></returns>
        public List<GeometryVisualizer> GetPrmControlDrawed(int orientation, int typeId)
        {
            // Reloads the catalogue and starts a fresh reader, which the later handle and sash
            // methods reuse.
            this._PrmList = getPrmList(orientation, typeId);
            m_readPrmClass = new ReadPrmClass();
            List<GeometryVisualizer> mGeomList = new List<GeometryVisualizer>();
            GeometryVisualizer mGeom = null;
            int mInd = 0;
            foreach (Prm p in _PrmList)
            {
                mGeom = new GeometryVisualizer();
                mGeom.Name = CysaRio_Constants.PRM_NAME_IDENTIFIER_PREFIX + _PrmList.Count;
                mGeom.ToolTip = p.FileName;
                mGeom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_PRM;
                mGeom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_PRM;
                mGeom.HorizontalAlignment = HorizontalAlignment.Left;
                mGeom.VerticalAlignment = VerticalAlignment.Top;
                mGeom.ShowGridLines = true;
                mGeom.Tag = p;
                // Id is the zero-based position in _PrmList. GetPrmCDSashModifyTO later uses it as
                // an index, so it stays meaningful only while the catalogue keeps this order.
                mGeom.Id = mInd;
                // Catalogue tiles are drag sources bound to DragSourcePRM on their DataContext.
                // The feedback handler sets the cursor while they are dragged.
                Binding dragBinding = new Binding("DragSourcePRM");
                ResourceLibrary.Control.DragAndDrop.DragSourceBehaviour.DragGiveFeedback += DragSourceBehaviour_DragGiveFeedback;
                mGeom.SetBinding(ResourceLibrary.Control.DragAndDrop.DragSourceBehaviour.DragSourceProperty, dragBinding);
                // Draws the named PRM file from PrmPath into the tile, which is passed by ref.
                m_readPrmClass.ReadPRMWpf(p.FileName, this.PrmPath, ref mGeom, 10);
                mInd++;
                mGeomList.Add(mGeom);
            }
            return mGeomList;
        }

        /// <summary>
        /// Shows a hand cursor only when a ListView drags a selected GeometryVisualizer with an
        /// effect other than None. In every other case the event is left unhandled, and any
        /// exception falls back to the default cursors.
        /// </summary>
        private void DragSourceBehaviour_DragGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            try
            {
                if ((sender != null) && (sender is ListView))
                {
                    ListView mLw = (sender as ListView);
                    if ((mLw.SelectedItem != null) &&
                        (mLw.SelectedItem is GeometryVisualizer) &&
                        (e.Effects != DragDropEffects.None))
                    {
                        // only move for valid items
                        if (((mLw.SelectedItem != null) &&
                            (e.Effects != DragDropEffects.None)) &&
                            (mLw.SelectedItem is UIElement))
                        {
                            Mouse.SetCursor(System.Windows.Input.Cursors.Hand);
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                e.UseDefaultCursors = true;
            }
        }

        /// <summary>
        /// Ritorna la lista di Prm solo x il loro disegno
        /// </summary>
        /// <returns></returns>
        public List<GeometryVisualizer> GetPrmControlDrawedHnd(int SelectedOrientation, int TypeOpening)
        {
            GeometryVisualizer mGeom = null;
            List<GeometryVisualizer> mGeomList = new List<GeometryVisualizer>();
            // Example: orientation 1 with opening type 0 gives SX-03.PRM, and the options of that
            // file list which handle drawings to show.
            string mMainPRM = GetMainPRMName(SelectedOrientation, TypeOpening) + ".PRM";
            //read the option of the main PRM
            OPTIONS_DATA[] m_OptionsData = null;
            // Uses the reader created by an earlier catalogue call. GetOptions fills the options
            // array by ref.
            m_readPrmClass.GetOptions(mMainPRM, ref m_OptionsData, this.PrmPath);
            // With no options there are no handles, and an empty list is returned rather than
            // null.
            if ((m_OptionsData == null) ||
                (m_OptionsData.Count() < 1))
            {
                return mGeomList;
            }
            // Only the first options entry is used, and each of its names gets the .PRM extension.
            // Example: two names give tiles with name suffixes 0 and 1 and Ids 1 and 2.
            string[] prmNames = new string[m_OptionsData[0].PRMName.Length];
            for (int j = 0; j < m_OptionsData[0].PRMName.Length; j++)
            {
                prmNames[j] = m_OptionsData[0].PRMName[j] + ".PRM";
            }
            for (int i = 0; i < prmNames.Count(); i++)
            {
                string p = prmNames.ElementAt(i);
                mGeom = new GeometryVisualizer();
                mGeom.Name = CysaRio_Constants.PRM_HANDLE_NAME_IDENTIFIER_PREFIX + i.ToString();
                mGeom.ToolTip = p;
                mGeom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_HANDLE;
                mGeom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_HANDLE;
                mGeom.HorizontalAlignment = HorizontalAlignment.Left;
                mGeom.VerticalAlignment = VerticalAlignment.Top;
                mGeom.ShowGridLines = true;
                // Handles count from 1, as _HTYPE does: the Id is what Finish saves as
                // SelectedHandleId, where 0 means no handle.
                mGeom.Id = i + 1;
                // Handle tiles get no Tag and no drag or drop binding.
                m_readPrmClass.ReadPRMWpf(p, this.PrmPath, ref mGeom, 10);
                mGeomList.Add(mGeom);
            }
            return mGeomList;
        }

        /// <summary>
        /// Reads the HND variable rows and keeps each value that double.TryParse accepts under the
        /// current culture. Rows that fail to parse are skipped, so the result can be shorter than
        /// the rows, and it is empty when none parse.
        /// </summary>
        public List<double> GetHNDValues()
        {
            List<AccessoriVar> mAcVars = new List<AccessoriVar>();
            List<double> mLstDouble = new List<double>();
            mAcVars = QueryHandler.dalGetVar("HND", 0);
            foreach (var v in mAcVars)
            {
                double mTmp = 0;
                if (double.TryParse(v.valore, out mTmp))
                    mLstDouble.Add(mTmp);
            }
            return mLstDouble;
        }

        /// <summary>
        /// Works like GetHNDValues but reads the LCK rows.
        /// </summary>
        public List<double> GetLCKValues()
        {
            List<AccessoriVar> mAcVars = new List<AccessoriVar>();
            List<double> mLstDouble = new List<double>();
            mAcVars = QueryHandler.dalGetVar("LCK", 0);
            foreach (var v in mAcVars)
            {
                double mTmp = 0;
                if (double.TryParse(v.valore, out mTmp))
                    mLstDouble.Add(mTmp);
            }
            return mLstDouble;
        }

        /// <summary>
        /// Rebuilds the sash drop targets for a new orientation and type and keeps the catalogue
        /// position of each existing tile. Example: tiles with Ids 0 and 2 become tiles showing
        /// entries 0 and 2 of the reloaded list.
        /// </summary>
        public List<GeometryVisualizer> GetPrmCDSashModifyTO(ObservableCollection<GeometryVisualizer> listSashDrawed, int orientation,int typeId)
        {
            this._PrmList = getPrmList(orientation,typeId);
            m_readPrmClass = new ReadPrmClass();
            List<GeometryVisualizer> mGeomList = new List<GeometryVisualizer>();
            GeometryVisualizer mGeom = null;
            int mSel = 0;
            foreach (GeometryVisualizer geo in listSashDrawed)
            {
                // Each Id must be a valid index in the reloaded list or the indexing throws.
                // Values outside the Int16 range throw in the conversion itself.
                mSel = System.Convert.ToInt16(geo.Id);
                mGeom = new GeometryVisualizer();
                mGeom.Name = CysaRio_Constants.SELECTED_PRM_NAME_IDENTIFIER_PREFIX + mSel;
                mGeom.ToolTip = _PrmList[mSel].FileName;
                mGeom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_SASH;
                mGeom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_SASH;
                mGeom.HorizontalAlignment = HorizontalAlignment.Left;
                mGeom.VerticalAlignment = VerticalAlignment.Top;
                mGeom.ShowGridLines = true;
                mGeom.AllowDrop = true;
                mGeom.Tag = _PrmList[mSel];
                mGeom.Id = mSel;
                // Sash tiles are drop targets bound to DropSourcePRM, unlike the catalogue tiles,
                // which are drag sources.
                Binding dropBinding = new Binding("DropSourcePRM");
                mGeom.SetBinding(ResourceLibrary.Control.DragAndDrop.DropTargetBehaviour.DropTargetProperty, dropBinding);
                m_readPrmClass.ReadPRMWpf(_PrmList[mSel].FileName, this.PrmPath, ref mGeom, 10);
                mGeomList.Add(mGeom);
            }
            return mGeomList;
        }

        /// <summary>
        /// Ritorna la lista di Prm solo x il loro disegno delle Sash
        /// </summary>
        /// <returns></returns>
        public List<GeometryVisualizer> GetPrmControlDrawedSash(int SelectedOrientation, int NumSash)
        {
            // Replaces the sash list instead of clearing it, so lists returned earlier are no
            // longer resized by ModificaPrmControlDrawedSash.
            _geomListAnte = new List<GeometryVisualizer>();

            GeometryVisualizer mGeom = null;
            // Every sash starts with the first catalogue entry and Id 0, and a NumSash of zero or
            // less gives an empty list. ElementAt(0) throws if the catalogue is empty.
            for (int i = 0; i < NumSash; i++)
            {
                mGeom = new GeometryVisualizer();
                mGeom.Name = CysaRio_Constants.SELECTED_PRM_NAME_IDENTIFIER_PREFIX + i;
                mGeom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_SASH;
                mGeom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_SASH;
                mGeom.HorizontalAlignment = HorizontalAlignment.Left;
                mGeom.VerticalAlignment = VerticalAlignment.Top;
                mGeom.ShowGridLines = true;
                mGeom.AllowDrop = true;
                mGeom.Tag = _PrmList.ElementAt(0);
                mGeom.Id = 0;
                Binding dropBinding = new Binding("DropSourcePRM");
                mGeom.SetBinding(ResourceLibrary.Control.DragAndDrop.DropTargetBehaviour.DropTargetProperty, dropBinding);
                m_readPrmClass.ReadPRMWpf(_PrmList.ElementAt(0).FileName, this.PrmPath, ref mGeom, 10);
                _geomListAnte.Add(mGeom);
            }
            return _geomListAnte;
        }

        public List<GeometryVisualizer> GetPrmCDSashModified(Int16[] SelectedIndex, string[] SelectedFileNames)
        {
            _geomListAnte = new List<GeometryVisualizer>();

            GeometryVisualizer mGeom = null;
            // SelectedIndex and SelectedFileNames are parallel arrays. Tile i draws
            // SelectedFileNames[i] but takes its Tag and Id from catalogue entry SelectedIndex[i],
            // so SelectedFileNames must be at least as long as SelectedIndex.
            for (int i = 0; i < SelectedIndex.Length; i++)
            {
                mGeom = new GeometryVisualizer();
                // The name suffix is the catalogue index, not the tile's position in the row.
                mGeom.Name = CysaRio_Constants.SELECTED_PRM_NAME_IDENTIFIER_PREFIX + SelectedIndex[i];
                mGeom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_SASH;
                mGeom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_SASH;
                mGeom.HorizontalAlignment = HorizontalAlignment.Left;
                mGeom.VerticalAlignment = VerticalAlignment.Top;
                mGeom.ShowGridLines = true;
                mGeom.AllowDrop = true;
                mGeom.Tag = _PrmList.ElementAt(SelectedIndex[i]);
                mGeom.Id = SelectedIndex[i];
                Binding dropBinding = new Binding("DropSourcePRM");
                mGeom.SetBinding(ResourceLibrary.Control.DragAndDrop.DropTargetBehaviour.DropTargetProperty, dropBinding);
                m_readPrmClass.ReadPRMWpf(SelectedFileNames[i], this.PrmPath, ref mGeom, 10);
                _geomListAnte.Add(mGeom);
            }
            return _geomListAnte;
        }

        /// <summary>
        /// Resizes the current sash list in place to numAnta tiles and returns it. A null list, or
        /// a count below 1, is returned untouched.
        /// </summary>
        public List<GeometryVisualizer> ModificaPrmControlDrawedSash(int numAnta)
        {
            if ((_geomListAnte == null) ||
                (numAnta < 1))
            {
                return _geomListAnte;
            }
            int mNumOldSash = _geomListAnte.Count;
            if (numAnta > mNumOldSash)
            {
                m_readPrmClass = new ReadPrmClass();
                GeometryVisualizer mGeom = null;
                // Example: with 2 sashes going to 4, two tiles are added with Id 0 and names
                // "SelName_3" and "SelName_4". Like new sashes elsewhere, each starts with the
                // first catalogue drawing.
                for (int i = 0; i < (numAnta - mNumOldSash); i++)
                {
                    mGeom = new GeometryVisualizer();
                    mGeom.Name = CysaRio_Constants.SELECTED_PRM_NAME_IDENTIFIER_PREFIX + (mNumOldSash + i + 1);
                    mGeom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_SASH;
                    mGeom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_SASH;
                    mGeom.HorizontalAlignment = HorizontalAlignment.Left;
                    mGeom.VerticalAlignment = VerticalAlignment.Top;
                    mGeom.ShowGridLines = true;
                    mGeom.AllowDrop = true;
                    mGeom.Tag = _PrmList.ElementAt(0).FileName;
                    Binding dropBinding = new Binding("DropSourcePRM");
                    mGeom.SetBinding(ResourceLibrary.Control.DragAndDrop.DropTargetBehaviour.DropTargetProperty, dropBinding);
                    mGeom.Id = 0;
                    // This overwrites the file name Tag set just above. It refers to the first
                    // drawing, the same one drawn below.
                    mGeom.Tag = _PrmList.ElementAt(0);
                    m_readPrmClass.ReadPRMWpf(_PrmList.ElementAt(0).FileName, this.PrmPath, ref mGeom, 10);
                    _geomListAnte.Add(mGeom);
                }
            }
            else
            {
                // Keeps the first numAnta tiles. Example: going from 4 sashes to 2 calls
                // RemoveRange(2, 2), and an equal count removes nothing.
                _geomListAnte.RemoveRange(numAnta, mNumOldSash - numAnta);
            }
            return _geomListAnte;
        }

        /// <summary>
        /// Maps orientation and opening type to the main PRM name. Only the value 0 is told apart,
        /// so any non-zero value of either argument takes the second branch. Example: orientation 2
        /// with type 5 gives SX-04.
        /// </summary>
        public string GetMainPRMName(int SelectedOrientation, int TypeOpening)
        {
            string mRetVal = string.Empty;
            if (SelectedOrientation == 0)
            {
                if (TypeOpening == 0)
                {
                    mRetVal = "SX-01";
                }
                else
                {
                    mRetVal = "SX-02";
                }
            }
            else
            {
                if (TypeOpening == 0)
                {
                    mRetVal = "SX-03";
                }
                else
                {
                    mRetVal = "SX-04";
                }
            }
            return mRetVal;
        }

        /// <summary>
        /// Builds one sash drop target from the first catalogue entry, the same as one step of
        /// GetPrmControlDrawedSash. It needs a non-empty _PrmList and an existing reader.
        /// </summary>
        private Geometry.UI.gmUI.GeometryVisualizer getGeomSash()
        {
            Prm mPrm = _PrmList[0];
            Geometry.UI.gmUI.GeometryVisualizer mGeom = new Geometry.UI.gmUI.GeometryVisualizer();
            mGeom = new Geometry.UI.gmUI.GeometryVisualizer();
            mGeom.Name = CysaRio_Constants.SELECTED_PRM_NAME_IDENTIFIER_PREFIX + 0;
            mGeom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_SASH;
            mGeom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_SASH;
            mGeom.HorizontalAlignment = HorizontalAlignment.Left;
            mGeom.VerticalAlignment = VerticalAlignment.Top;
            mGeom.ShowGridLines = true;
            mGeom.AllowDrop = true;
            mGeom.Tag = mPrm;
            mGeom.Id = 0;
            Binding dropBinding = new Binding("DropSourcePRM");
            mGeom.SetBinding(ResourceLibrary.Control.DragAndDrop.DropTargetBehaviour.DropTargetProperty, dropBinding);
            m_readPrmClass.ReadPRMWpf(mPrm.FileName, this.PrmPath, ref mGeom, 10);
            return mGeom;
        }

        /// <summary>
        /// Builds the drag tile for the second catalogue entry, so _PrmList needs at least two
        /// items. Its Id of 1 matches that position.
        /// </summary>
        private Geometry.UI.gmUI.GeometryVisualizer getGeomPrm()
        {
            Prm mPrm = _PrmList[1];
            Geometry.UI.gmUI.GeometryVisualizer mGeom = new Geometry.UI.gmUI.GeometryVisualizer();
            mGeom.Name = CysaRio_Constants.PRM_NAME_IDENTIFIER_PREFIX + _PrmList.Count;
            mGeom.ToolTip = mPrm.FileName;
            mGeom.Width = CysaRio_Constants.CONTROL_GEOMETRY_WIDTH_PRM;
            mGeom.Height = CysaRio_Constants.CONTROL_GEOMETRY_HEIGHT_PRM;
            mGeom.HorizontalAlignment = HorizontalAlignment.Left;
            mGeom.VerticalAlignment = VerticalAlignment.Top;
            mGeom.ShowGridLines = true;
            mGeom.Tag = mPrm;
            mGeom.Id = 1;
            Binding dragBinding = new Binding("DragSourcePRM");
            ResourceLibrary.Control.DragAndDrop.DragSourceBehaviour.DragGiveFeedback += DragSourceBehaviour_DragGiveFeedback;
            mGeom.SetBinding(ResourceLibrary.Control.DragAndDrop.DragSourceBehaviour.DragSourceProperty, dragBinding);
            m_readPrmClass.ReadPRMWpf(mPrm.FileName, this.PrmPath, ref mGeom, 10);
            return mGeom;
        }

        /// <summary>
        /// Returns the sash list itself, so resizes made by ModificaPrmControlDrawedSash show
        /// through it. It is null before any sash list is built.
        /// </summary>
        public List<GeometryVisualizer> GeomListAnte
        {
            get { return _geomListAnte; }
        }
    }
}
