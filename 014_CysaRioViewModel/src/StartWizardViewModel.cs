/*
 * Drives a three-page WPF wizard, built on MvvmLight's ViewModelBase, that fills a SliderStruct.
 * The first page sets the sash count, track count, orientation, sash dimensions and the
 * track-by-sash matrix. On the next two pages, tiles from a PRM palette and then an IRD palette
 * are dragged onto one tile per sash. CmdNext, CmdPrev, CmdFinish and CmdKeyEnter move CurrentStep
 * between the STEP constants: NextExecute validates the first page before building the PRM lists,
 * and builds the IRD lists on reaching the last page. In edit mode, with Modified set first, the
 * assigned SliderStruct seeds the matrix and the restored assignments; FinishExecute writes every
 * choice back into it, sets DialogRetval to 1, frees the collections and closes MainWindow. The
 * NumAnte, NumBinari, SelectedOrientation and TypeOpening setters rebuild lists and layout values,
 * so the order in which a host assigns them matters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using CysaRio.Model;
using CysaRio.BO;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;

using System.Windows;
using System.Windows.Ink;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Animation;

using Geometry.UI.gmUI;

using ResourceLibrary.Constants;
using ResourceLibrary.Control.DragAndDrop;

using FppLogManager;
using ReadPrmLib;
using FppTranslator;
using BrareRel;

namespace CysaRio.ViewModel
{
    public class StartWizardViewModel : ViewModelBase
    {
        #region ENUMERATORI
        /// <summary>
        /// The three page indices are zero-based. CurrentStep holds one of them and TitleStep shows
        /// it plus one, so STEP_3 is displayed as "Step Numero 3".
        /// </summary>
        const int STEP_1 = 0;
        const int STEP_2 = 1;
        const int STEP_3 = 2;
        #endregion

        #region MEMBRI
        /// <summary>
        /// _boMatrixBinarioAnta builds the matrix from _boAnta and _boBinario, so those two must
        /// already exist whenever NumAnte, NumBinari or SliderStruct rebuild MatrixBinariAnte.
        /// </summary>
        private BOMatrixBinarioAnta _boMatrixBinarioAnta;
        private BOBinario _boBinario;
        private BOAnta _boAnta;
        /// <summary>
        /// Created with the SighInt side on the first createPrmLists call, either from the
        /// TypeOpening setter or on reaching the second page. FinishExecute reads the main PRM name
        /// from it, so the wizard must have passed that page.
        /// </summary>
        private BOPrm _BoPrm;
        private BOIrd _BoIrd;

        //Liste passate per costruttore o dalla Slider Struct
        private List<Binario> _listBinari;
        /// <summary>
        /// Stays null until the first NumAnte change, or until SliderStruct is assigned in edit
        /// mode. Once set, later count changes go through BOAnta.ModificaNumeroAnte instead of
        /// creating new sashes.
        /// </summary>
        private List<Anta> _listAnte;

        //Flag per riutilizzare PRM e IRD recuperati da Slider struct
        private bool _PrmRecuperati = false;
        /// <summary>
        /// Both flags turn true once the saved assignments have been rebuilt from SliderStruct.
        /// Going back and forward again then keeps the tiles the user has changed since, instead of
        /// restoring the saved ones a second time.
        /// </summary>
        private bool _IrdRecuperati = false;

        //Gestione del Drag & Drop dei PRM
        private IDragSource _sourcePrm;
        private IDropTarget _targetPrm;
        /// <summary>
        /// Holds the Prm taken from SelectedPRM when a drag starts; GetData returns it as the drag
        /// payload.
        /// </summary>
        private Prm _dragPrm;
        private ReadPrmLib.ReadPrmClass m_readPrmClass;

        //Gestione del Drag & Drop dei IRD
        private IDragSource _sourceIrd;
        private IDropTarget _targetIrd;
        private Ird _dragIrd;
        private ReadPrmLib.ReadIRDClass m_readIrdClass;

        /// <summary>
        /// Previous sash count, recorded by the NumAnte setter. When the count is first set from
        /// zero it takes the new value, so the first assignment looks like no change.
        /// </summary>
        private int _NumAnteOld;
        /// <summary>
        /// Old-count snapshot that NextExecute compares with NumAnte to decide whether the PRM sash
        /// tiles must be resized; NextExecute sets it to the current count after each visit.
        /// </summary>
        private int _NumAnteOldPrm;
        /// <summary>
        /// Same as _NumAnteOldPrm, for the IRD sash tiles on the last page.
        /// </summary>
        private int _NumAnteOldIrd;

        /// <summary>
        /// Parallel to ListSashDim and filled by checkAndFillSashDim: entry i holds the formula
        /// text of row i, or "" when the row is "X" or a plain number.
        /// </summary>
        private string[] _tmpSashForm;
        /// <summary>
        /// Entry i holds the number parsed from row i, or 0 for "X" and formula rows. FinishExecute
        /// copies both arrays into SliderStruct.
        /// </summary>
        private double[] _tmpSashDim;

        private ObservableCollection<GeometryVisualizer> listPrmCDSymbols;
        private ObservableCollection<GeometryVisualizer> listPrmCDArrows;
        private ObservableCollection<GeometryVisualizer> listPrmCDHandleSymbols;
        private ObservableCollection<GeometryVisualizer> listPrmCDHandleArrows;
        private ObservableCollection<GeometryVisualizer> listIrdCD;

        /// <summary>
        /// Record shared with the host: assigned before the wizard runs when editing, otherwise
        /// created by FinishExecute, which fills it with all the choices.
        /// </summary>
        private SliderStruct _SliderStruct;
        private SashDim _SelectedSashDim;

        #endregion

        #region PROPRIETÀ

        /// <summary>
        /// Starts at 0 and only FinishExecute sets it to 1. Cancel closes the window and leaves it
        /// at 0, so a caller reading it after the window closes can tell the two outcomes apart.
        /// </summary>
        public int DialogRetval;

        /// <summary>
        /// Set by the host in edit mode. NextExecute restores SelectedHandle from it only when it
        /// is above 0.
        /// </summary>
        public int SelectedHandleId { get; set; }

        /// <summary>
        /// Side flag that is passed to BOPrm when BOPrm is created; the SighInt property also uses
        /// it to build LabelLato.
        /// </summary>
        private bool _SighInt;

        //Prm nel canvas
        private ObservableCollection<GeometryVisualizer> _geometryListPrm;
                
        //Ird nel canvas
        private ObservableCollection<GeometryVisualizer> _geometryListIrd;

        //Prm Anta nel canvas dell'anta
        private ObservableCollection<GeometryVisualizer> _geometryListSashPrm;
        /// <summary>
        /// Saved IRD file names. In edit mode they are loaded from SliderStruct.IRDFiles on each
        /// entry to the last page, and FinishExecute rebuilds them from the sash tiles with the
        /// extension removed.
        /// </summary>
        public string[] irdFileList { get; set; }
        /// <summary>
        /// prmFileList and prmIndexFileList are parallel arrays: entry i gives the PRM file name
        /// and the tile Id assigned to sash i.
        /// </summary>
        public string[] prmFileList { get; set; }
        /// <summary>
        /// Index list saved in SliderStruct.PRMIndexFiles. In edit mode each entry is an index into
        /// GeometryListPrm, used to recover the file names.
        /// </summary>
        public short[] prmIndexFileList { get; set; }

        //Ird Anta nel canvas dell'anta
        private ObservableCollection<GeometryVisualizer> _geometryListSashIrd;

        //Geometry Prm
        private ObservableCollection<GeometryVisualizer> _geometryListHandle;

        // Posizione anta su binario
        public short[] posAntaSuBinario { get; set; } //Serve per le operazioni di modifica 

        /// <summary>
        /// One row per sash, each with a Dimension text typed by the user and a label;
        /// checkAndFillSashDim decides which texts are accepted.
        /// </summary>
        private ObservableCollection<SashDim> _ListSashDim;

        #endregion

        #region Properties

        /// <summary>
        /// Unlike most setters here, it raises no PropertyChanged. In edit mode, assigning it
        /// rebuilds MatrixBinariAnte from the saved sash positions and main sash indices.
        /// </summary>
        public SliderStruct SliderStruct
        {
            get { return _SliderStruct; }
            set
            {
                if (_SliderStruct != value)
                {
                    _SliderStruct = value;               

                    #region Per CliclickCommand

                    // Modified must already be true when the record is assigned; otherwise the
                    // saved layout is never loaded into the matrix.
                    if (_Modified)
                    {
                        HideIfModify = "Collapsed";

                        // If NumAnte has not created the sashes yet, they are created here so the
                        // matrix builder has a BOAnta. _boBinario is passed as it stands.
                        if (_listAnte == null)
                        {
                            _boAnta = new BOAnta();
                            _listAnte = _boAnta.CreaAnte(NumAnte, _SelectedOrientation);
                        }

                        if (_boMatrixBinarioAnta == null)
                        {
                            _boMatrixBinarioAnta = new BOMatrixBinarioAnta();
                            // Both branches build the same matrix from SashPosition and
                            // MainSashIndexComp. MatrixBinariAnte is a plain property, so the view
                            // learns of the new matrix only when a later setter or the
                            // CmdSelezionaAnta getter raises its name.
                            MatrixBinariAnte = new ObservableCollection<Binario>(_boMatrixBinarioAnta.CreaMatrixAntaBinarioInModifica(_boAnta, _boBinario,_SliderStruct.SashPosition,_SliderStruct.MainSashIndexComp));
                        }
                        else
                        {
                            MatrixBinariAnte = new ObservableCollection<Binario>(_boMatrixBinarioAnta.CreaMatrixAntaBinarioInModifica(_boAnta, _boBinario, _SliderStruct.SashPosition, _SliderStruct.MainSashIndexComp));
                        }
                    }
                    #endregion
                }
            }
        }

        public SashDim SelectedSashDim
        {
            get { return _SelectedSashDim; }
            set
            {
                if (_SelectedSashDim != value)
                {
                    _SelectedSashDim = value;

                    RaisePropertyChanged("SelectedSashDim");
                }
            }
        }

        /// <summary>
        /// The label is recomputed on every assignment, even when the value does not change, so
        /// assigning false over the default false still fills LabelLato. No notification is raised
        /// for SighInt itself.
        /// </summary>
        public bool SighInt
        {
            get { return _SighInt; }
            set
            {
                if (_SighInt != value)
                {
                    _SighInt = value;
                }

                if (_SighInt)
                {
                    // True picks the ID_ESTERNO text and false the ID_INTERNO text, each placed
                    // after the ID_LATO text and a space, and the whole string is upper-cased
                    // before LabelLato is set.
                    LabelLato =
                        (FppTranslatorMsg.GetValue("ID_LATO", "") + " " + FppTranslatorMsg.GetValue("ID_ESTERNO", ""))
                        .ToUpper();
                }
                else
                {
                    LabelLato =
                        (FppTranslatorMsg.GetValue("ID_LATO", "") + " " + FppTranslatorMsg.GetValue("ID_INTERNO", ""))
                        .ToUpper();
                }
            }
        }

        public ObservableCollection<string> Orientation { get; set; }

        public ObservableCollection<Binario> Binari { get; set; }

        public ObservableCollection<Anta> Ante { get; set; }

        //Lista Prm contritubita dalla scelta dell'utente sulla Combo SelectedOrientation
        public ObservableCollection<Prm> PrmList { get; set; }

        //Lista Ird contritubita dalla scelta dell'utente sulla Combo SelectedOrientation
        public ObservableCollection<Ird> IrdList { get; set; }



        /// <summary>
        /// This setter and the four like it raise their notification on every assignment, even of
        /// the same collection. createPrmLists and createIrdLists test the backing fields so that
        /// each list is filled only while it is null or empty.
        /// </summary>
        public ObservableCollection<GeometryVisualizer> GeometryListPrm
        {
            get { return _geometryListPrm; }
            set
            {
                _geometryListPrm = value;
                RaisePropertyChanged("GeometryListPrm");
            }
        }

        public ObservableCollection<GeometryVisualizer> GeometryListIrd
        {
            get { return _geometryListIrd; }
            set
            {
                _geometryListIrd = value;
                RaisePropertyChanged("GeometryListIrd");
            }
        }

        /// <summary>
        /// One tile per sash, each receiving a dropped PRM; FinishExecute reads each tile's Prm tag
        /// and Id.
        /// </summary>
        public ObservableCollection<GeometryVisualizer> GeometryListSashPrm
        {
            get { return _geometryListSashPrm; }
            set
            {
                _geometryListSashPrm = value;
                RaisePropertyChanged("GeometryListSashPrm");
            }
        }

        /// <summary>
        /// One tile per sash, each receiving a dropped IRD; FinishExecute reads each tile's Ird
        /// tag.
        /// </summary>
        public ObservableCollection<GeometryVisualizer> GeometryListSashIrd
        {
            get { return _geometryListSashIrd; }
            set
            {
                _geometryListSashIrd = value;
                RaisePropertyChanged("GeometryListSashIrd");
            }
        }

        /// <summary>
        /// Handle tiles. In edit mode NextExecute picks entry SelectedHandleId - 1 from this list,
        /// and FinishExecute saves the Id of the selected tile.
        /// </summary>
        public ObservableCollection<GeometryVisualizer> GeometryListHandle
        {
            get { return _geometryListHandle; }
            set
            {
                _geometryListHandle = value;
                RaisePropertyChanged("GeometryListHandle");
            }
        }


        //Valori di maniglia (HND) e serratura (LCK) offerti per SelectedHNDValue e SelectedLCKValue
        public List<string> HNDValues { get; private set; }

        /// <summary>
        /// Filled together with HNDValues on the first createPrmLists call, as invariant-culture
        /// text, so a value such as 1.5 appears as "1.5" whatever the current culture.
        /// </summary>
        public List<string> LCKValues { get; private set; }

        //Collection dla la Matrice Binario per Anta
        public ObservableCollection<Binario> MatrixBinariAnte { get; set; }

        /// <summary>
        /// Raises only when a different collection is assigned. modifyListSashDim returns the same
        /// instance, so reassigning its result stays silent and the view follows the rows through
        /// the collection's own change events.
        /// </summary>
        public ObservableCollection<SashDim> ListSashDim
        {
            get { return _ListSashDim; }
            set
            {
                if (_ListSashDim != value)
                {
                    _ListSashDim = value;

                    RaisePropertyChanged("ListSashDim");
                }
            }
        }

        /// <summary>
        /// Initial values go to the backing fields rather than through the properties, so no setter
        /// side effects run. _NumAnte is still 0 here, so _NumAnteOld starts at 0.
        /// </summary>
        public StartWizardViewModel()
        {
            LogManager.InitLog("StartWizardViewModel");

            try
            {
                DialogRetval = 0;
                // Set through the field, so the TypeOpening setter, which builds the PRM lists,
                // runs only on a later assignment of a different value.
                _TypeOpening = 0;
                _CurrentStep = STEP_1;
                _TitleStep = "Step Numero " + (CurrentStep + 1);
                _NumAnteOld = _NumAnte;
                // Both overlap options start enabled and custom IRDs start shown. These are
                // written to fields, so ShowCustomIrd does not refresh any list yet.
                _RiportiAnteComplanari = true;
                _IncrociAnteSormonto = true;
                _ShowCustomIrd = true;
                ColoreAnta = Brushes.Transparent;
                _HideIfModify = "Visible";

                Binari = new ObservableCollection<Binario>();
                Ante = new ObservableCollection<Anta>();

                // SelectedOrientation is 0 here, so the horizontal layout values and the
                // horizontal limits for sashes and tracks are in place before the host assigns any
                // count.
                SwapOrientation();
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the constructor still returns; every field set
                // before the failure keeps its value.
                LogManager.WriteLogException(ex.Message + "\n" + ex.ToString());
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Sets every layout value the view binds for one of two arrangements: orientation 0 takes
        /// the horizontal set, and any other value takes the vertical one.
        /// </summary>
        private void SwapOrientation()
        {
            if (SelectedOrientation == 0)
            {
                Orientation0 = 0;
                Orientation1 = 1;
                // The row and column spans swap between 1/2 and 2/1, and Orientation0/Orientation1
                // swap between 0/1 and 1/0, so each pair always holds both values.
                RowSpanOrientation = 1;
                ColSpanOrientation = 2;
                CWA = 0;
                RSD = 1;
                CSSD = 3;
                CSWA = 3;
                HRow0 = "480";
                WCol0 = CysaRio_Constants.DIALOG_W_COL_ORIZ;
                // Literal texts such as "auto" or "116" are handed to the view's bindings as
                // strings; the other sizes come from CysaRio_Constants.
                HPanelSD = "auto";
                HRow0Tab2 = CysaRio_Constants.DIALOG_H_ROW_ORIZ_TAB_2;
                WCol0Tab2 = CysaRio_Constants.DIALOG_W_COL_ORIZ_TAB_2;
                WidthLbPrm = CysaRio_Constants.LISTBOX_PRM_WIDTH_ORIZ;
                HeightLbPrm = CysaRio_Constants.LISTBOX_PRM_HEIGHT_ORIZ;
                WidthLbIrd = CysaRio_Constants.LISTBOX_IRD_WIDTH_ORIZ;
                HeightLbIrd = CysaRio_Constants.LISTBOX_IRD_HEIGHT_ORIZ;
                OrientationStackPanel = "Horizontal";
                OrientationStackPanelInv = "Vertical";
                // Setting NumAnteMax can lower NumAnte through its setter, which rebuilds the
                // lists and the matrix with the current track count. NumBinariMax, set next,
                // lowers the track count only through its field.
                NumAnteMax = CysaRio_Constants.ANTE_NUM_MAX_ORIZ;
                NumBinariMax = CysaRio_Constants.BINARI_NUM_MAX_ORIZ;
                // The vertical arrangement rotates by 90 and also mirrors on X; MirrorY is -1 in
                // both arrangements.
                AngleOrientation = 0;
                MirrorX = 1;
                MirrorY = -1;
                // Exactly one of the two IRD list scroll settings is "Disabled": vertical
                // scrolling in the horizontal layout, horizontal scrolling in the vertical one.
                LVIrdScrollHoriz = "Disabled";
                LVIrdScrollVert = "Auto";
            }
            else
            {
                Orientation0 = 1;
                Orientation1 = 0;
                RowSpanOrientation = 2;
                ColSpanOrientation = 1;
                CWA = 1;
                RSD = 0;
                CSSD = 1;
                CSWA = 2;
                HRow0 = CysaRio_Constants.DIALOG_H_ROW_VERT;
                WCol0 = CysaRio_Constants.DIALOG_W_COL_VERT;
                HPanelSD = "116";
                HRow0Tab2 = CysaRio_Constants.DIALOG_H_ROW_VERT_TAB_2;
                WCol0Tab2 = CysaRio_Constants.DIALOG_W_COL_VERT_TAB_2;
                WidthLbPrm = CysaRio_Constants.LISTBOX_PRM_WIDTH_VERT;
                HeightLbPrm = CysaRio_Constants.LISTBOX_PRM_HEIGHT_VERT;
                WidthLbIrd = CysaRio_Constants.LISTBOX_IRD_WIDTH_VERT;
                HeightLbIrd = CysaRio_Constants.LISTBOX_IRD_HEIGHT_VERT;
                OrientationStackPanel = "Vertical";
                OrientationStackPanelInv = "Horizontal";
                NumAnteMax = CysaRio_Constants.ANTE_NUM_MAX_VERT;
                NumBinariMax = CysaRio_Constants.BINARI_NUM_MAX_VERT;
                AngleOrientation = 90;
                MirrorX = -1;
                MirrorY = -1;
                LVIrdScrollHoriz = "Auto";
                LVIrdScrollVert = "Disabled";
            }
        }

        /// <summary>
        /// Each list is filled only while it is null or empty, so repeated calls from the
        /// TypeOpening setter and from NextExecute keep tiles the user has already changed.
        /// HNDValues and LCKValues are read once.
        /// </summary>
        private void createPrmLists()
        {
            //Se non modifico, ma inizio nuova configurazione
            if (_BoPrm == null)
            {
                // The side is the host's SighInt, as in NextExecute: both window constructors set it
                // before TypeOpening, whose setter reaches here first.
                _BoPrm = new BOPrm(SighInt);
            }

            //Prm del Canvas Prm            
            if (_geometryListPrm == null || _geometryListPrm.Count < 1)
            {
                // PRM palette for the current orientation and opening type.
                GeometryListPrm =
                    new ObservableCollection<GeometryVisualizer>(_BoPrm.GetPrmControlDrawed(SelectedOrientation,
                                                                                             TypeOpening));
            }

            //Prm dell'Handle
            if (_geometryListHandle == null || _geometryListHandle.Count < 1)
            {
                GeometryListHandle =
                    new ObservableCollection<GeometryVisualizer>(_BoPrm.GetPrmControlDrawedHnd(SelectedOrientation,
                                                                                               TypeOpening));
            }

            //Prm del Canvas Anta
            if (_geometryListSashPrm == null || _geometryListSashPrm.Count < 1)
            {
                // One sash tile per sash, NumAnte in all. Later count changes are handled by
                // ModificaPrmControlDrawedSash in NextExecute.
                GeometryListSashPrm =
                    new ObservableCollection<GeometryVisualizer>(_BoPrm.GetPrmControlDrawedSash(SelectedOrientation,
                                                                                                NumAnte));
            }

            //Valori HND e LCK dal database, letti una volta
            if (HNDValues == null)
            {
                // HNDValues alone serves as the "already read" test, because LCKValues is always
                // assigned alongside it.
                HNDValues = _BoPrm.GetHNDValues().ConvertAll(v => v.ToString(CultureInfo.InvariantCulture));
                LCKValues = _BoPrm.GetLCKValues().ConvertAll(v => v.ToString(CultureInfo.InvariantCulture));
                // Both lists have private setters without notification, so the change is raised
                // here.
                RaisePropertyChanged("HNDValues");
                RaisePropertyChanged("LCKValues");
            }
        }

        /// <summary>
        /// Same fill-once pattern as createPrmLists, applied to the IRD palette and the IRD sash
        /// tiles; BOIrd needs no side flag.
        /// </summary>
        private void createIrdLists()
        {
            if(_BoIrd == null)
            {
                _BoIrd = new BOIrd();
            }

            if (_geometryListIrd == null || _geometryListIrd.Count < 1)
            {
                GeometryListIrd =
                    new ObservableCollection<GeometryVisualizer>(_BoIrd.GetIrdControlDrawed(TypeOpening,
                                                                                             SelectedOrientation,ShowCustomIrd));
            }

            if (_geometryListSashIrd == null || _geometryListSashIrd.Count < 1)
            {
                GeometryListSashIrd =
                    new ObservableCollection<GeometryVisualizer>(_BoIrd.GetIrdControlDrawedSash(SelectedOrientation,
                                                                                                NumAnte));
            }
        }

        /// <summary>
        /// Unlike createIrdLists, this always replaces the IRD palette, so a change of
        /// ShowCustomIrd or an edit made in the IRD editor shows up. The sash tiles are left alone.
        /// </summary>
        private void refreshIrdList()
        {

                if (_BoIrd == null)
                {
                    _BoIrd = new BOIrd();
                }

              GeometryListIrd = new ObservableCollection<GeometryVisualizer>(_BoIrd.GetIrdControlDrawed(TypeOpening, SelectedOrientation, ShowCustomIrd));
        }

        /// <summary>
        /// Builds numAnte fresh rows, each defaulting to "X"; since checkAndFillSashDim needs at
        /// least one "X", untouched defaults pass validation. Each label is the title-cased
        /// DIMENSIONE text, the lower-cased ANTA text and a 1-based number, so numAnte = 3 gives
        /// labels ending in 1, 2 and 3. Zero or less gives an empty list.
        /// </summary>
        private ObservableCollection<SashDim> createListSashPosition(int numAnte)
        {
            string s = string.Empty;

            s = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(FppTranslatorMsg.GetValue("DIMENSIONE", "")) + " " + FppTranslatorMsg.GetValue("ANTA", "").ToLower();

            ObservableCollection<SashDim> ltmpSashDim = new ObservableCollection<SashDim>();

            for (int i = 0; i < numAnte; i++)
            {
                ltmpSashDim.Add(new SashDim() { Dimension = "X",
                                                Label = s + " " + (1 + i) });
            }

            return ltmpSashDim;
        }

        /// <summary>
        /// Adds or removes rows until the list has numAnte rows. The list passed in is changed and
        /// then returned.
        /// </summary>
        private ObservableCollection<SashDim> modifyListSashDim(int numAnte, ObservableCollection<SashDim> listSD)
        {
            // listSD must not be null. New rows are numbered Count + 1 before the add, so growing
            // from 2 rows to 4 adds rows labelled 3 and 4. They use the DIMENSIONE_ANTA text
            // rather than the label createListSashPosition builds.
            while (listSD.Count < numAnte)
            {
                listSD.Add(new SashDim() 
                                         { 
                                             Dimension = "X", 
                                             Label = FppTranslatorMsg.GetValue("DIMENSIONE_ANTA", "") + " " + (listSD.Count + 1) 
                                         });            
            }
            // Rows are removed from the end, so shrinking from 4 to 2 keeps what the user typed in
            // the first two.
            while (listSD.Count > numAnte)
            {
                listSD.RemoveAt(listSD.Count - 1);
            }

            return listSD;
        }

        /// <summary>
        /// Validates every row and fills _tmpSashDim and _tmpSashForm, one entry per row, in the
        /// same pass; a bad row does not stop the loop, it only makes the result false. The result
        /// is true only when every row is valid and at least one row is "X". For example, {"X",
        /// "700"} gives true with dims {0, 700}, while {"500", "700"} gives false because no row is
        /// "X". A null list throws, is logged, and gives false.
        /// </summary>
        private bool checkAndFillSashDim(ObservableCollection<SashDim> sashDimList)
        {
            try
            {
                // Fresh arrays on each call, sized to the current row count, so a later
                // FinishExecute sees the values of the last check.
                _tmpSashDim = new double[sashDimList.Count]; //array d'appoggio
                _tmpSashForm = new string[sashDimList.Count];//array d'appoggio

                bool flag = true;
                int count = 0; //Controllo sulla corrispondenza del numero delle ante con il numero delle X settate per Dimensione

                int i = 0;
                // Each row has its comma replaced by a dot and is upper-cased before any test, so
                // "x" counts as "X", "1200,5" parses as 1200.5, and "lbox-10" is kept as
                // "LBOX-10".
                foreach (SashDim sd in sashDimList)
                {
                    //Controllo generico se la stringa è vuota
                    if (!string.IsNullOrEmpty(sd.Dimension))
                    {
                        //Replace della virgola con punto
                        string s = sd.Dimension.Replace(',', '.').ToUpper();

                        //Controllo se ci sono X in Dimension
                        if (string.Equals(s, "X"))
                        {
                            _tmpSashDim[i] = 0;
                            _tmpSashForm[i] = "";
                            count++;
                        }
                        else if (Double.TryParse(s, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out _tmpSashDim[i]))
                        {
                            // A plain number carries no formula. It is parsed with
                            // NumberStyles.Float and the invariant culture, so signs and exponents
                            // are accepted: "-5" gives -5 and "1e3" gives 1000.
                            _tmpSashForm[i] = "";
                        }
                        //Se trova uno di questi simboli definisci la formula finale per il calcolo e riempi l'array di appoggio
                        else if (s.Contains("+") || s.Contains("-") || s.Contains("*") || s.Contains("LBOX") || s.Contains("HBOX") || s.Contains("LTCI"))
                        {
                            // Text containing +, -, *, LBOX, HBOX or LTCI is kept whole as a
                            // formula and not evaluated; "100/2" contains none of these and makes
                            // the check fail.
                            _tmpSashForm[i] = s;
                            _tmpSashDim[i] = 0;
                        }
                        else
                        {
                            //Nessune delle cose precedenti ha senso (dimensione non numerica, non costituita da rustiche formule di immissione valori)
                            //allora formula non valida
                            flag = false;
                        }
                    }
                    else
                    {
                        // An empty or null Dimension stores 0 and "" and counts as invalid.
                        _tmpSashDim[i] = 0;
                        _tmpSashForm[i] = "";
                        flag = false;
                    }

                    i++;
                }

                // This test runs after the loop: a list with no "X" row fails even if every number
                // in it is valid.
                if (count < 1)
                {
                    return false;
                }

                return flag;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException(string.Format("{0}\n{1}", ex.Message, ex.StackTrace));

                return false;
            }
        }

        /// <summary>
        /// Checks a single row's text. It accepts "X", a number parsed with the current culture, or
        /// text containing *, LBOX, HBOX or LTCI. Unlike checkAndFillSashDim, + or - alone does not
        /// make a formula, so "A+B" gives false; null or empty also gives false.
        /// </summary>
        private bool checkRegularSashFormula(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                //Replace della virgola con punto
                string ss = s.Replace(',', '.').ToUpper();
                double dd = 0.0;

                //Controllo se ci sono X in Dimension
                if (string.Equals(ss, "X"))
                {
                    return true;
                }
                else if (Double.TryParse(ss, out dd))
                {
                    return true;
                }

                //Se trova uno di questi simboli definisci la formula finale per il calcolo e riempi l'array di appoggio
                else if (ss.Contains("*") || ss.Contains("LBOX") || ss.Contains("HBOX") || ss.Contains("LTCI"))
                {
                    return true;
                }

                //Se non trova uno dei due valori di prima, ma non è stringa vuota allora qualcosa ha immesso di errato l'utente
                return false;
            }

            return false;
        }

        /// <summary>
        /// Drops the references held for the view. Only ListSashDim goes through a notifying
        /// setter; the others are plain properties or fields. FinishExecute calls it after
        /// SliderStruct has been filled, so it has to be the last step before the window closes.
        /// </summary>
        public void FreeAllCollection()
        {
            listIrdCD = null;
            listPrmCDArrows = null;
            listPrmCDHandleArrows = null;
            listPrmCDSymbols = null;
            ListSashDim = null;
            Orientation = null;
            Binari = null;
            Ante = null;

            PrmList = null;
            IrdList = null;

            _geometryListHandle = null;
            _geometryListIrd = null;
            _geometryListPrm = null;
            _geometryListSashIrd = null;
            _geometryListSashPrm = null;

            MatrixBinariAnte = null;
        }

        public void FreeAllFields()
        {

        }

        #endregion

        #region DRAG DROP

        /// <summary>
        /// Created once, on first read. A drag starts only when GetDragEffectsPrm allows it, and
        /// GetData supplies the Prm as payload.
        /// </summary>
        public IDragSource DragSourcePRM
        {
            get
            {
                if (_sourcePrm == null)
                {
                    _sourcePrm = new DragSource<StartWizardViewModel>(GetDragEffectsPrm, GetData);
                }

                return _sourcePrm;
            }
        }

        /// <summary>
        /// Accepts any dropped Prm with Move, and hands it to Drop together with the target tile.
        /// </summary>
        public IDropTarget DropSourcePRM
        {
            get
            {
                if (_targetPrm == null)
                {
                    _targetPrm = new DropTarget<Prm>(GetDropEffectsPrm, Drop);
                }

                return _targetPrm;
            }
        }

        /// <summary>
        /// Reads the view model that the drag source passes in. It expects SelectedPRM to be set,
        /// which GetDragEffectsPrm checks before allowing a drag; the as-cast gives null if the Tag
        /// is not a Prm.
        /// </summary>
        private object GetData(StartWizardViewModel viewModel)
        {
            _dragPrm = (viewModel.SelectedPRM).Tag as Prm;

            return _dragPrm;
        }

        /// <summary>
        /// The target tile takes the Prm as its Tag, so FinishExecute can read the file name, and
        /// takes VarNumber as its Id, which FinishExecute saves in prmIndexFileList. The PRM file
        /// is then read from the configured PRM folder and drawn into the tile, which is passed by
        /// ref.
        /// </summary>
        private void Drop(object sender, Prm st)
        {
            if (sender != null)
            {
                GeometryVisualizer g = sender as GeometryVisualizer;
                g.Tag = st;
                g.Id = st.VarNumber;
                m_readPrmClass = new ReadPrmClass();
                m_readPrmClass.ReadPRMWpf(st.FileName, DorraLor.Core.FPPro.FPProIni.System.PRMPath, ref g, 10.0);
            }
        }

        /// <summary>
        /// Gives Move only when the selected palette tile carries a Prm tag; any missing piece
        /// along the chain gives None.
        /// </summary>
        private DragDropEffects GetDragEffectsPrm(StartWizardViewModel viewModel)
        {
            DragDropEffects effects = DragDropEffects.None;

            if (viewModel != null && viewModel.SelectedPRM != null
                && viewModel.SelectedPRM.Tag != null && viewModel.SelectedPRM.Tag is Prm)
            {
                effects = DragDropEffects.Move;
            }

            return effects;
        }

        /// <summary>
        /// Every dropped Prm is accepted; the Prm itself is not inspected.
        /// </summary>
        private DragDropEffects GetDropEffectsPrm(Prm st)
        {
            return DragDropEffects.Move;
        }
        #endregion

        #region DRAG DROP IRD
        //-------------------------- IRD DRAG DROP ------------------------------
        public IDragSource DragSourceIRD
        {
            get
            {
                if (_sourceIrd == null)
                {
                    _sourceIrd = new DragSource<StartWizardViewModel>(GetDragEffectsIrd, GetDataIRD);
                }

                return _sourceIrd;
            }
        }

        /// <summary>
        /// Same as DropSourcePRM, for Ird drops, which are handled by DropIRD.
        /// </summary>
        public IDropTarget DropSourceIRD
        {
            get
            {
                if (_targetIrd == null)
                {
                    _targetIrd = new DropTarget<Ird>(GetDropEffectsIrd, DropIRD);
                }

                return _targetIrd;
            }
        }

        /// <summary>
        /// Same as GetData, for SelectedIRD and an Ird payload.
        /// </summary>
        private object GetDataIRD(StartWizardViewModel viewModel)
        {
            _dragIrd = (viewModel.SelectedIRD).Tag as Ird;

            return _dragIrd;
        }

        /// <summary>
        /// Unlike Drop, only the tag changes here and the tile keeps its Id. The IRD file is read
        /// from the configured IRD folder and fitted to the tile through the four reference points.
        /// </summary>
        private void DropIRD(object sender, Ird st)
        {
            if (sender != null)
            {
                GeometryVisualizer g = sender as GeometryVisualizer;
                g.Tag = st;
                m_readIrdClass = new ReadIRDClass();

                System.Drawing.Rectangle r = new System.Drawing.Rectangle();
                r.Width = 50;
                r.Height = 50;

                //Points for UK
                System.Drawing.Point[] RefP = new System.Drawing.Point[4];
                // The four points are the tile corners, taken from its size truncated to int, in
                // the order top-left, bottom-left, bottom-right, top-right. An 80 by 120 tile
                // gives (0,0), (0,120), (80,120), (80,0).
                RefP[0].X = 0;
                RefP[0].Y = 0;
                RefP[1].X = 0;
                RefP[1].Y = (int)g.Height;
                RefP[2].X = (int)g.Width;
                RefP[2].Y = (int)g.Height;
                RefP[3].X = (int)g.Width;
                RefP[3].Y = 0;

                m_readIrdClass.ReadIRDWpfSquare(st.FileName, DorraLor.Core.FPPro.FPProIni.System.IRDPath, ref g, RefP, r, 10);
            }
        }

        /// <summary>
        /// Gives Move only when the selected palette tile carries an Ird tag.
        /// </summary>
        private DragDropEffects GetDragEffectsIrd(StartWizardViewModel viewModel)
        {
            DragDropEffects effects = DragDropEffects.None;

            if (viewModel != null && viewModel.SelectedIRD != null
                && viewModel.SelectedIRD.Tag != null && viewModel.SelectedIRD.Tag is Ird)
            {
                effects = DragDropEffects.Move;
            }

            return effects;
        }

        /// <summary>
        /// Every dropped Ird is accepted.
        /// </summary>
        private DragDropEffects GetDropEffectsIrd(Ird st)
        {
            return DragDropEffects.Move;
        }

        #endregion
        //---------------------------------------------------------------------  

        #region COMMAND BUTTON CANCEL

        /// <summary>
        /// Command per l'annulla
        /// </summary>
        ICommand _cmdCancel;

        /// <summary>
        /// Always enabled; CancelExecute asks for confirmation before closing.
        /// </summary>
        public ICommand CmdCancel
        {
            get
            {
                if (_cmdCancel == null)
                {
                    _cmdCancel = new RelayCommand<StartWizardViewModel>(CancelExecute, CanCancelExecute);
                }

                return _cmdCancel;
            }
        }

        private bool CanCancelExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Asks with a Windows Forms Yes/No box. Yes closes MainWindow without touching
        /// SliderStruct or DialogRetval; No leaves the wizard as it is. MainWindow must have been
        /// set by the host.
        /// </summary>
        private void CancelExecute(object param)
        {
            string captionMsg = FppTranslatorMsg.GetValue("ANNULLA", "") + " " +
                                FppTranslatorMsg.GetValue("CONFIGURAZIONE_APRIBILE_SCORREVOLE", "");
            if (
                System.Windows.Forms.MessageBox.Show(FppTranslatorMsg.GetValue("ANNULLARE_CONFIGURAZIONE", ""), captionMsg,
                                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                MainWindow.Close();
            }
        }

        #endregion

        #region COMMAND BUTTON Personalizza

        private ICommand _cmdPersonalizza;

        /// <summary>
        /// Window hosting the wizard; Cancel and Finish close it.
        /// </summary>
        public Window MainWindow { get; set; }

        //Dialog IrdEditor
        public Window DlgIrdEditor { get; set; }

        /// <summary>
        /// Toggling it rebuilds the IRD palette through refreshIrdList. The constructor sets the
        /// field to true directly, so no rebuild happens then.
        /// </summary>
        public bool ShowCustomIrd //Bool con sui basa la visualizzazione di IRD Personalizzati
        {
            get
            {
                return _ShowCustomIrd;
            }
            set
            {
                if (_ShowCustomIrd != value)
                {
                    _ShowCustomIrd = value;
                    RaisePropertyChanged("ShowCustomIrd");

                    //La successiva modifica al bool per la visualizzazione del personalizzato aggiorna la lista degli IRD visualizzati

                        refreshIrdList();
                    
                }
            }
        }

        public ICommand CmdPersonalizza
        {
            get
            {
                if (_cmdPersonalizza == null)
                {
                    _cmdPersonalizza = new RelayCommand<StartWizardViewModel>(PersonalizzaExecute, CanPersonalizzaExecute);
                }

                return _cmdPersonalizza;
            }
        }

        /// <summary>
        /// Enabled only once the host has supplied the IRD editor window.
        /// </summary>
        private bool CanPersonalizzaExecute(object param)
        {

            if (DlgIrdEditor != null)
            {

                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens the editor modally. When it closes, the palette is refreshed only while
        /// ShowCustomIrd is true; turning the flag on later refreshes it through the setter.
        /// </summary>
        private void PersonalizzaExecute(object param)
        {
            DlgIrdEditor.ShowDialog();

            if (_ShowCustomIrd)
            {
                refreshIrdList();
            }
        }
        #endregion

        #region COMMAND BUTTON HELP

        /// <summary>
        /// Command per l'Help
        /// </summary>
        ICommand _cmdHelp;
        public ICommand CmdHelp
        {
            get
            {
                if (_cmdHelp == null)
                {
                    _cmdHelp = new RelayCommand<StartWizardViewModel>(HelpExecute, CanHelpExecute);
                }

                return _cmdHelp;
            }
        }

        private bool CanHelpExecute(object param)
        {
            return true;
        }
        private void HelpExecute(object param)
        {
        }

        #endregion

        #region COMMAND BUTTON NEXT

        /// <summary>
        /// Command per il Next step
        /// </summary>
        ICommand _cmdNext;

        /// <summary>
        /// If creating the command throws, the error is logged and shown, the getter returns null,
        /// and the next read tries again.
        /// </summary>
        public ICommand CmdNext
        {
            get
            {
                if (_cmdNext == null)
                {
                    try
                    {
                        _cmdNext = new RelayCommand<StartWizardViewModel>(NextExecute, CanNextExecute);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLogException("NextCommand: ->" + ex.ToString());
                        System.Windows.MessageBox.Show(ex.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                }

                return _cmdNext;
            }
        }

        /// <summary>
        /// Enabled on every page except the last.
        /// </summary>
        private bool CanNextExecute(object param)
        {
            //Da step1 [0] a step2 [1]
            if (_CurrentStep == STEP_3)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves CurrentStep forward first, then checks the page just reached. When the first
        /// page's checks fail it steps back, so the view briefly receives the new step and then the
        /// old one. Exceptions not caught inside are only logged.
        /// </summary>
        private void NextExecute(object param)
        {
            try
            {
                CurrentStep++;

                #region STEP_ANTE_BINARI
                // Runs when moving from the first page to the second.
                if (_CurrentStep == STEP_2)
                {
                    // Sash dimensions are checked first and the matrix second; only the first
                    // failure is reported, and the page does not change.
                    if (!checkAndFillSashDim(_ListSashDim))
                    {
                        CurrentStep--;
                        string s = FppTranslatorMsg.GetValue("VALORE_NON_VALIDO_DIMENSIONE_ANTA", "");
                        string v = FppTranslatorMsg.GetValue("ERRORE", "") + " " + FppTranslatorMsg.GetValue("DIMENSIONE", "") + "" +
                                   FppTranslatorMsg.GetValue("ANTA", "");
                        MessageBox.Show(s, v, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else if (!BOMatrixBinarioAnta.IsContinuousChain(MatrixBinariAnte))
                    {
                        // The matrix failed BOMatrixBinarioAnta.IsContinuousChain, so the step
                        // goes back just as for a dimension failure.
                        CurrentStep--;

                        //Errore disposizione anta! non in sequenza crociati sormonto e riportati
                        string s = FppTranslatorMsg.GetValue("DISPOSIZIONE_ANTE_ERRATE", "");
                        string v = FppTranslatorMsg.GetValue("ATTENZIONE", "");
                        MessageBox.Show(s, v, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        try
                        {
                            //Se non modifico, ma inizio nuova configurazione
                            if (_BoPrm == null)
                            {
                                _BoPrm = new BOPrm(SighInt);
                            }

                            createPrmLists();

                            //Se ci sono vecchie assegnazioni dai vecchi materiali
                            if (_SliderStruct != null && prmFileList == null)
                            {
                                #region Ricreo Dal PRM Normale
                                // Edit mode, first time through: prmFileList is still null, so the
                                // file names are rebuilt from the saved indices, each index
                                // picking a palette tile whose Prm tag gives the name.
                                // PRMIndexFiles {2, 0} yields the file names of palette tiles 2
                                // and 0, so every saved index must fall within GeometryListPrm.
                                prmIndexFileList = _SliderStruct.PRMIndexFiles;

                                string[] st = new string[prmIndexFileList.Length];

                                for (int i = 0; i < st.Length; i++)
                                {

                                    st[i] = ((Prm)(GeometryListPrm[prmIndexFileList[i]]).Tag).FileName;                                
                                }
                                prmFileList = st;                               
                                #endregion
                            }

                            if (_geometryListSashPrm != null ||
                                _geometryListSashPrm.Count > 0)
                            {
                                //Malauguratamente devo ricreare la relazione tra nuova Prm List e la lista degli Index Prm
                                if (_SliderStruct != null && _SliderStruct.Modified == 1 && !_PrmRecuperati)
                                {
                                    if (SelectedHandleId > 0 && (GeometryListHandle != null || GeometryListHandle.Count != 0))
                                    {
                                        // SelectedHandleId is the saved _HTYPE, which counts the
                                        // handle tiles from 1 (their Id), and must be in range.
                                        SelectedHandle = GeometryListHandle[SelectedHandleId - 1];
                                    }
                                    //Lista dei PRM Anta aggiornate alla nuova GeometryListPrm
                                    GeometryListSashPrm =
                                        new ObservableCollection<GeometryVisualizer>(
                                            _BoPrm.GetPrmCDSashModified(prmIndexFileList,prmFileList));

                                    // Reached once, and only for a record marked Modified == 1,
                                    // after the handle and the sash tiles have been restored from
                                    // the saved index and file lists; the flag stops this from
                                    // repeating.
                                    _PrmRecuperati = true;
                                }

                                // After the first assignment, any sash count change makes the
                                // snapshot differ, because the NumAnte setter stores the previous
                                // value, which always differs from the new one. Going from 3 to 4
                                // sashes leaves the snapshot at 3, so the tiles are resized to 4;
                                // the first assignment from 0 stores the new value and skips this.
                                if (_NumAnteOldPrm != NumAnte)
                                {
                                    GeometryListSashPrm = new ObservableCollection<GeometryVisualizer>(_BoPrm.ModificaPrmControlDrawedSash(NumAnte));
                                }

                                // The snapshot moves to the count just used, so the next visit
                                // resizes only after another change.
                                _NumAnteOldPrm = _NumAnte;

                                RaisePropertyChanged("GeometryListSashPrm");
                            }

                        }
                        catch (Exception ex)
                        {
                            //knowedge
                            LogManager.WriteLogException((ex.InnerException ?? ex).ToString());
                            //viewmsg
                            System.Windows.MessageBox.Show(ex.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                        }
                    }
                }
                #endregion

                #region STEP_IRDS

                if (_CurrentStep == STEP_3)
                {
                    #region Ricreo Per modifica
                    // In edit mode the saved IRD names are reloaded on every entry to this page,
                    // but they are applied only while _IrdRecuperati is false.
                    if (_SliderStruct != null)
                    {
                        irdFileList = _SliderStruct.IRDFiles;
                    }
                    #endregion

                    // The palette and the sash tiles are filled only if still empty.
                    createIrdLists();

                    if (GeometryListSashIrd != null ||
                                _geometryListSashIrd.Count > 0)
                    {
                        //Malauguratamente devo ricreare la relazione ("direttiva" di assegnazione Prm descritta da CysaRio.Model.PrmStruct), tra nuova Prm List e la lista degli Index Prm
                        if (_SliderStruct != null && !_IrdRecuperati)
                        {
                            // Runs once for any assigned SliderStruct; unlike the PRM branch, it
                            // does not test Modified.
                            GeometryListSashIrd =
                                new ObservableCollection<GeometryVisualizer>(
                                    _BoIrd.GetIRDCDSashModified(irdFileList));

                            _IrdRecuperati = true;
                        }

                        // Same resize rule as for the PRM sash tiles, using its own snapshot.
                        if (_NumAnteOldIrd != NumAnte)
                        {
                            GeometryListSashIrd = new ObservableCollection<GeometryVisualizer>(_BoIrd.ModificaIrdControlDrawedSash(NumAnte));
                        }

                        _NumAnteOldIrd = _NumAnte;

                        RaisePropertyChanged("GeometryListSashIrd");
                    }

                }
                #endregion

                // The title follows the step and is one-based; after a step back on failure, it is
                // set again to the unchanged page.
                TitleStep = "Step Numero " + (CurrentStep + 1);
                
            }
            catch (Exception ex)
            {
                //knowledge
                LogManager.WriteLogException(string.Format("ScorrevoliWizard -> NextExecute: {0}\n{1}", ex.Message, ex.StackTrace));
            }


        }
        #endregion
                     
        #region COMMAND BUTTON PREV
        /// <summary>
        /// Command per il Prev step
        /// </summary>
        ICommand _cmdPrev;

        public ICommand CmdPrev
        {
            get
            {
                if (_cmdPrev == null)
                {
                    _cmdPrev = new RelayCommand<StartWizardViewModel>(PrevExecute, CanPrevExecute);
                }

                return _cmdPrev;
            }
        }

        /// <summary>
        /// Disabled on the first page.
        /// </summary>
        private bool CanPrevExecute(object param)
        {
            if (_CurrentStep == STEP_1)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Only moves the page back. The lists, snapshots and restore flags stay as they are, so
        /// coming forward again keeps the tiles assigned so far.
        /// </summary>
        private void PrevExecute(object param)
        {
            CurrentStep--;

            TitleStep = "Step Numero " + (CurrentStep + 1);
        }
        #endregion 

        #region COMMAND BUTTON FINISH

        /// <summary>
        /// Command per il Finish
        /// </summary>
        ICommand _cmdFinish;

        public ICommand CmdFinish
        {
            get
            {
                if (_cmdFinish == null)
                {
                    _cmdFinish = new RelayCommand<StartWizardViewModel>(FinishExecute, CanFinishExecute);
                }

                return _cmdFinish;
            }
        }

        /// <summary>
        /// Enabled only on the last page.
        /// </summary>
        private bool CanFinishExecute(object param)
        {
            if (_CurrentStep == STEP_3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies every choice into SliderStruct, creating the record when none was supplied, then
        /// frees the collections and closes the window. Null selections become empty strings.
        /// </summary>
        private void FinishExecute(object param)
        {
            if (_SliderStruct == null)
            {
                _SliderStruct = new SliderStruct();
            }            

            DialogRetval = 1;

            // Stores the sash count as clamped by the NumAnte setter.
            _SliderStruct.SashesNumber = _NumAnte;

            if (SelectedLCKValue == null)
            {
                _SliderStruct.LCK = string.Empty;
            }
            else
            {
                _SliderStruct.LCK = SelectedLCKValue;
            }

            if (SelectedHNDValue == null)
            {
                _SliderStruct.HND = string.Empty;
            }
            else
            {
                _SliderStruct.HND = SelectedHNDValue;
            }

            if (SelectedCustomHNDValue == null)
            {
                _SliderStruct.CustomHND = string.Empty;
            }
            else
            {
                _SliderStruct.CustomHND = SelectedCustomHNDValue;
            }

            // Without sash arrays from checkAndFillSashDim, NumAnte entries of 0 and "" are used,
            // and Math.Max keeps a negative count from sizing the arrays. With 3 sashes this gives
            // {0, 0, 0} and {"", "", ""}.
            if (_tmpSashDim == null || _tmpSashDim.Length < 1 ||
                _tmpSashForm == null || _tmpSashForm.Length < 1)
            {
                _tmpSashForm = new string[Math.Max(0, _NumAnte)];
                _tmpSashDim = new double[Math.Max(0, _NumAnte)];

                for (int i = 0; i < _NumAnte; i++)
                {
                    _tmpSashForm[i] = "";
                    _tmpSashDim[i] = 0;
                }
            }

            _SliderStruct.SashDim = _tmpSashDim;
            _SliderStruct.SashFormula = _tmpSashForm;

            //--------------------------------
            _SliderStruct.PrmName = _BoPrm.GetMainPRMName(_SelectedOrientation, _TypeOpening);
            // Sash positions are computed from the matrix first, and the main sash indices are
            // then derived from those positions, so these two calls must stay in this order.
            short[] tmpSashPos = CysaRio.BO.BOMatrixBinarioAnta.GetPositionSashOnLines(MatrixBinariAnte);
            short[] tmpMainSashIndexComp = CysaRio.BO.BOMatrixBinarioAnta.GetMainSashIndexComp(MatrixBinariAnte, tmpSashPos);
            _SliderStruct.SashPosition = tmpSashPos;
            _SliderStruct.MainSashIndexComp = tmpMainSashIndexComp;
                      

            // Booleans are stored as Int16 values 0 or 1.
            _SliderStruct.AutoSormonti = Convert.ToInt16(_IncrociAnteSormonto);
            _SliderStruct.AutoRiporti = Convert.ToInt16(_RiportiAnteComplanari);

            // The track count and the orientation are stored as Int16 as well.
            _SliderStruct.SliderNumBinary = Convert.ToInt16(_NumBinari);
            _SliderStruct.SliderType = Convert.ToInt16(_SelectedOrientation);

            // Without a selected handle, the record keeps whatever SelectedHandleId it already
            // held.
            if (_SelectedHandle != null)
            {
                _SliderStruct.SelectedHandleId = Convert.ToDouble(_SelectedHandle.Id);
            }            
                        
            if (GeometryListSashIrd != null || GeometryListSashIrd.Count > 0)
            {
                List<GeometryVisualizer> lgvl;
                lgvl = new List<GeometryVisualizer>(GeometryListSashIrd);

                irdFileList = new string[lgvl.Count];

                // Each IRD file name is split on '.', and only a name with exactly two parts and
                // the upper-case extension IRD is kept, without the extension. "ABC.IRD" gives
                // "ABC", while "abc.ird" or "A.B.IRD" leave the entry null.
                for (int i = 0; i < lgvl.Count; i++)
                {
                    string[] sIrd = ((Ird)(lgvl[i]).Tag).FileName.Split('.');

                    if (sIrd.Length == 2 && sIrd[1].Equals("IRD"))
                    {
                        irdFileList[i] = sIrd[0];
                    }
                }
            }

            // PRM names are saved whole, extension included, and each index comes from the tile Id
            // that Drop set from VarNumber. When there are no sash tiles, the earlier lists,
            // whether restored or null, are saved unchanged.
            if (GeometryListSashPrm != null && GeometryListSashPrm.Count > 0)
            {
                //Una volta assegnato il tag ad un oggetto, leggendo il tag viene fuori il path del disco.
                List<GeometryVisualizer> lgvl;
                lgvl = new List<GeometryVisualizer>(GeometryListSashPrm);

                prmFileList = new string[lgvl.Count];
                prmIndexFileList = new Int16[lgvl.Count];
                                                         
                for (int i = 0; i < lgvl.Count; i++)
                {
                    prmFileList[i] = ((Prm)(lgvl[i]).Tag).FileName;
                    prmIndexFileList[i] = Convert.ToInt16(lgvl[i].Id);
                }
            }

            // All three lists are written, even when null.
            _SliderStruct.PRMIndexFiles = prmIndexFileList;
            _SliderStruct.IRDFiles = irdFileList;
            _SliderStruct.PRMFiles = prmFileList;

            //-----------------------------------------------------------------------                      
            FreeAllCollection();

            // The window closes only after SliderStruct is filled and the collections are freed;
            // the log entry is written last.
            MainWindow.Close();

            LogManager.WriteLogInfo("Finish Execute Slider Configuration Wizard");
        }

        #endregion

        #region COMMAND BUTTON KEY ENTER
        /// <summary>
        /// Command per il tasto Invio
        /// </summary>
        ICommand _cmdKeyEnter;

        public ICommand CmdKeyEnter
        {
            get
            {
                if (_cmdKeyEnter == null)
                {
                    try
                    {
                        _cmdKeyEnter = new RelayCommand<StartWizardViewModel>(KeyEnterExecute, CanKeyEnter);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLogException("CmdKeyEnter: ->" + ex.ToString());
                        System.Windows.MessageBox.Show(ex.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                }

                return _cmdKeyEnter;
            }
        }

        private bool CanKeyEnter(object param)
        {           
            return true;
        }

        /// <summary>
        /// Enter bypasses the CanExecute checks of the other commands: on the last page it
        /// finishes, and on any other page it runs NextExecute, which applies the same page checks.
        /// </summary>
        private void KeyEnterExecute(object param)
        {
            //Se sei all'ultimo step
            if (_CurrentStep == STEP_3)
            {
                // Reached only on the last page, which is the same condition CanFinishExecute
                // uses.
                FinishExecute(param);
            }
            //Se sei a qualche step precedente 
            else
            {
                NextExecute(param);
            }
        }
        #endregion

        #region SELEZIONA-DESELEZIONA ANTA

        //Comando per cliccare su un Anta e determinarne la posizione row-col relativa alla Matrice che sappiamo esser di Binari per Anta
        ICommand _cmdSelezionaAnta;

        /// <summary>
        /// The getter raises MatrixBinariAnte on every read. Apart from the NumAnte and NumBinari
        /// setters, this is where a matrix replaced elsewhere, such as by SelezionaAntaExecute, is
        /// announced to the view.
        /// </summary>
        public ICommand CmdSelezionaAnta
        {
            get
            {
                if (_cmdSelezionaAnta == null)
                {
                    _cmdSelezionaAnta = new RelayCommand<Anta>(SelezionaAntaExecute, CanSelezionaAntaExecute);
                }

                RaisePropertyChanged("MatrixBinariAnte");

                return _cmdSelezionaAnta;
            }
        }

        private bool CanSelezionaAntaExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// NumeroAnta and the track's NumeroBinario are used directly as the zero-based column and
        /// row of MatrixBinariAnte. Clicking a cell that is already selected asks SelectedPrincipal
        /// to make it principal. Any other click selects the cell, clears the same column on every
        /// other track so that a sash is selected on one track at most, and then tidies the
        /// principal marks track by track.
        /// </summary>
        private void SelezionaAntaExecute(object param)
        {
            if (param != null)
            {
                //SelectAnta
                SelectedAnta = (Anta)param;

                int colIndex = SelectedAnta.NumeroAnta;
                int rowIndex = SelectedAnta.Binario.NumeroBinario;

                if (MatrixBinariAnte[rowIndex].Ante[colIndex].IsSelected == true)
                {
                    MatrixBinariAnte = CysaRio.BO.BOMatrixBinarioAnta.SelectedPrincipal(MatrixBinariAnte, rowIndex, colIndex);
                }
                else
                {
                    //Seleziono una cella Anta per riga binario
                    for (int i = 0; i < _NumBinari; i++)
                    {
                        // The column's principal mark is cleared on every track, the clicked one
                        // included, before the clicked track's cell is selected.
                        if (i == rowIndex)
                        {
                            MatrixBinariAnte[i].Ante[colIndex].IsPrincipal = false;
                            MatrixBinariAnte[i].Ante[colIndex].IsSelected = true;
                        }
                        else
                        {
                            MatrixBinariAnte[i].Ante[colIndex].IsPrincipal = false;
                            MatrixBinariAnte[i].Ante[colIndex].IsSelected = false;
                        }

                        // CheckConditionMainSash is applied track by track, for this column, after
                        // that track's cell has been set.
                        MatrixBinariAnte = CysaRio.BO.BOMatrixBinarioAnta.CheckConditionMainSash(MatrixBinariAnte, i, colIndex);

                        if (!CysaRio.BO.BOMatrixBinarioAnta.LineIsEmpy(MatrixBinariAnte, i))
                        {
                            // A non-empty track without a principal gets one: selected cells are
                            // offered to SelectedPrincipal from the left, and the scan stops at
                            // the first cell that ends up principal.
                            if (!CysaRio.BO.BOMatrixBinarioAnta.LineHasPrincipal(MatrixBinariAnte, i))
                            {
                                for (int j = 0; j < _NumAnte; j++)
                                {
                                    if (MatrixBinariAnte[i].Ante[j].IsSelected == true)
                                    {
                                        MatrixBinariAnte = CysaRio.BO.BOMatrixBinarioAnta.SelectedPrincipal(MatrixBinariAnte, i, j);

                                        if (MatrixBinariAnte[i].Ante[j].IsPrincipal == true)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (MatrixBinariAnte[i].Ante[colIndex].IsSelected == true)
                            {
                                // When the clicked column is selected on this track, only the
                                // first principal of each run of consecutive selected cells stays,
                                // because an unselected cell resets the counter. Marks P, P, -, P
                                // with the third cell unselected become P, -, -, P.
                                int counter = 0;

                                //Per le ante con scritto Principale, lasciamo una sola "P"
                                for (int j = 0; j < _NumAnte; j++)
                                {
                                    if (MatrixBinariAnte[i].Ante[j].IsSelected == false)
                                    {
                                        counter = 0;
                                    }

                                    if (MatrixBinariAnte[i].Ante[j].IsPrincipal == true)
                                    {
                                        if (counter == 0)
                                        {
                                            counter++;
                                        }
                                        else
                                        {
                                            MatrixBinariAnte[i].Ante[j].IsPrincipal = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


            }
        }

        ICommand _cmdDeselezionaAntaPrincipale;

        public ICommand CmdDeselezionaAntaPrincipale
        {
            get
            {
                if (_cmdDeselezionaAntaPrincipale == null)
                {
                    _cmdDeselezionaAntaPrincipale = new RelayCommand<Anta>(DeselezionaAntaPrincipaleExecute, CanDeselezionaAntaPrincipaleExecute);
                }

                RaisePropertyChanged("MatrixBinariAnte");
                return _cmdDeselezionaAntaPrincipale;
            }
        }

        private bool CanDeselezionaAntaPrincipaleExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Clears only the principal mark of the clicked cell; its selection is kept.
        /// </summary>
        private void DeselezionaAntaPrincipaleExecute(Anta selectedAnta)
        {
            if (selectedAnta != null)
            {
                int rowIndex = selectedAnta.Binario.NumeroBinario;
                int colIndex = selectedAnta.NumeroAnta;

                if (MatrixBinariAnte[rowIndex].Ante[colIndex].IsPrincipal == true)
                {
                    MatrixBinariAnte[rowIndex].Ante[colIndex].IsPrincipal = false;
                }
            }
        }

        #endregion

        #region Properties
        private bool _ShowCustomIrd;

        private string _LabelLato;
        private string _HideIfModify;

        /// <summary>
        /// Read directly by the SliderStruct setter, so it must be set before the record is
        /// assigned.
        /// </summary>
        private bool _Modified = false;
                
        private GeometryVisualizer _SelectedHandle;

        private int _CurrentStep = 0;
        private int _DimVano = 0;

        /// <summary>
        /// Starts at 0; the NumAnte setter treats 0 as "no count yet" when recording the old count.
        /// </summary>
        private int _NumAnte = 0;
        private int _NumAnteMax = 0;

        private int _NumBinari = 0;
        private int _NumBinariMax = 0;

        private string _TitleStep;
        private ScrollBar _ScrollBar;

        private short _RSD = 0;
        private short _CWA = 0;
        private short _CSSD = 0;
        private short _CSWA = 0;

        private int _Orientation0 = 0;
        private int _Orientation1 = 0;
        private string _OrientationStackPanel;
        private string _OrientationStackPanelInv;
        private string _HPanelSD;

        private string _HRow0;
        private double _HRow0Tab2;

        private string _WCol0;
        private double _WCol0Tab2;
        private string _WidthLbPrm;
        private string _HeightLbPrm;

        private string _WidthLbIrd;
        private string _HeightLbIrd;

        private int _SelectedOrientation = 0;
        private int _AngleOrientation = 0;
        private int _mirrorX = 0;
        private int _mirrorY = 0;
        private int _TypeOpening = 0;

        private ComboBox _CbSelectedOrientation;

        //Oggetti dragati dal menu Prm e Ird
        private GeometryVisualizer _SelectedPRM;
        private GeometryVisualizer _SelectedIRD;

        private bool _IncrociAnteSormonto = false;
        private bool _RiportiAnteComplanari = false;
        private CysaRio.Model.Anta _SelectedAnta;

        private System.Windows.Media.Brush _ColoreAnta;

        private string _SelectedHNDValue;
        private string _SelectedLCKValue;
        private string _SelectedCustomHNDValue;       

        private int _RowSpanOrientation;
        private int _ColSpanOrientation;
               
        /// <summary>
        /// Both stay "Auto" until SwapOrientation runs in the constructor.
        /// </summary>
        string _LVIrdScrollHoriz = "Auto";
        string _LVIrdScrollVert = "Auto";
        

        #region Methods
        /// <summary>
        /// Notifies only on an actual change; the upper-case text comes from the SighInt setter.
        /// </summary>
        public string LabelLato
        {
            get
            {
                return _LabelLato;
            }
            set
            {
                if (_LabelLato != value)
                {
                    _LabelLato = value;
                    _LabelLato.ToUpper();
                    RaisePropertyChanged("LabelLato");
                }
            }
        }

        /// <summary>
        /// Holds a Visibility name as text, "Visible" or "Collapsed", for the view's bindings;
        /// Modified and the SliderStruct setter switch it.
        /// </summary>
        public string HideIfModify
        {
            get
            {
                return _HideIfModify;
            }
            set
            {
                if (_HideIfModify != value)
                {
                    _HideIfModify = value;
                    RaisePropertyChanged("HideIfModify");
                }
            }
        }

        /// <summary>
        /// In edit mode the items bound to HideIfModify are collapsed. It is set through its
        /// property, so the window, already bound when the constructor sets Modified, follows.
        /// </summary>
        public bool Modified
        {
            get
            {
                return _Modified;
            }
            set
            {
                if(_Modified != value)
                {
                    _Modified = value;

                    if(Modified)
                    {
                        HideIfModify = "Collapsed";
                    }
                    else
                    {
                        HideIfModify = "Visible";
                    }

                    RaisePropertyChanged("Modified");
                }
            }
        }    

        /// <summary>
        /// FinishExecute saves the Id of this tile, and in edit mode NextExecute sets it from
        /// SelectedHandleId.
        /// </summary>
        public GeometryVisualizer SelectedHandle
        {
            get { return _SelectedHandle; }
            set
            {
                if (_SelectedHandle != value)
                {
                    _SelectedHandle = value;
                    RaisePropertyChanged("SelectedHandle");
                }
            }
        }     

        /// <summary>
        /// Only stores and notifies; TitleStep is updated by the commands that change the step.
        /// </summary>
        public int CurrentStep
        {
            get
            {
                return _CurrentStep;
            }
            set
            {
                if (_CurrentStep != value)
                {
                    _CurrentStep = value;

                    RaisePropertyChanged("CurrentStep");
                }
            }
        }

        public int DimVano
        {
            get
            {
                return _DimVano;
            }
            set
            {
                if (_DimVano != value)
                {
                    _DimVano = value;

                    RaisePropertyChanged("DimVano");
                }
            }
        }

        /// <summary>
        /// The sash count drives most of the first page. Its setter records the old count for the
        /// PRM and IRD resize checks, clamps to NumAnteMax, keeps the track list in step, creates
        /// or resizes the sashes and the dimension rows, and rebuilds MatrixBinariAnte.
        /// </summary>
        public int NumAnte
        {
            get
            {
                return _NumAnte;
            }
            set
            {
                if (_NumAnte != value)
                {
                    //Descrive se l'utente sta aumentando o diminuendo il numero delle ante
                    if (_NumAnte == 0) _NumAnteOld = value;
                    else _NumAnteOld = _NumAnte;

                    // Both snapshots receive the same old count; NextExecute then moves each one
                    // on separately.
                    _NumAnteOldPrm = _NumAnteOld;
                    _NumAnteOldIrd = _NumAnteOld;

                    _NumAnte = value;

                    // The clamp comes after the old count is recorded, so asking for 6 with a
                    // maximum of 4 while already at 4 still rebuilds everything and notifies 4.
                    if (_NumAnte > _NumAnteMax)
                    {
                        _NumAnte = _NumAnteMax;
                    }

                    // Tracks are created with the current track count, which may still be 0, and
                    // are rebuilt when the list's size no longer matches NumBinari.
                    if (_listBinari == null)
                    {
                        _boBinario = new BOBinario();
                        _listBinari = _boBinario.CreaBinari(_NumBinari, _NumAnte);
                    }
                    else if (_listBinari.Count != _NumBinari)
                    {
                        _listBinari = _boBinario.CreaBinari(_NumBinari, _NumAnte);
                    }

                    if (_listAnte == null)
                    {
                        _boAnta = new BOAnta();
                        _listAnte = _boAnta.CreaAnte(_NumAnte, _SelectedOrientation);
                        // The first assignment creates fresh dimension rows; later ones resize
                        // them and keep the texts already typed.
                        ListSashDim = createListSashPosition(_NumAnte);
                    }
                    else
                    {
                        _listAnte = _boAnta.ModificaNumeroAnte(_NumAnte);
                        // modifyListSashDim adds or removes rows until ListSashDim matches NumAnte.
                        ListSashDim = modifyListSashDim(_NumAnte,ListSashDim);
                    }

                    if (_boMatrixBinarioAnta == null)
                    {
                        _boMatrixBinarioAnta = new BOMatrixBinarioAnta();
                        // Both branches rebuild the matrix from the current sashes and tracks;
                        // they differ only in creating the builder.
                        MatrixBinariAnte = new ObservableCollection<Binario>(_boMatrixBinarioAnta.CreaMatrixAntaBinario(_boAnta, _boBinario));
                    }
                    else
                    {
                        MatrixBinariAnte = new ObservableCollection<Binario>(_boMatrixBinarioAnta.CreaMatrixAntaBinario(_boAnta, _boBinario));
                    }

                    RaisePropertyChanged("MatrixBinariAnte");
                    // Raised even when the clamp changed the value, so the view shows the clamped
                    // count.
                    RaisePropertyChanged("NumAnte");
                }
            }
        }

        /// <summary>
        /// The upper limit depends on the orientation (8 or 3). Lowering it clamps through the
        /// NumAnte setter, so the lists and the matrix are rebuilt.
        /// </summary>
        public int NumAnteMax
        {
            get
            {
                return _NumAnteMax;
            }
            set
            {
                if (_NumAnteMax != value)
                {
                    _NumAnteMax = value;

                    //Cattivo esempio se inizializzo con full referenza ad un membro di classe andrò a recuperare il valore vecchio... devo fissare poi una property
                    if (_NumAnte > _NumAnteMax)
                    {
                        NumAnte = _NumAnteMax;
                    }

                    RaisePropertyChanged("NumAnteMax");
                    RaisePropertyChanged("NumAnte");
                }
            }
        }

        /// <summary>
        /// Clamped to NumBinariMax; the matrix is then rebuilt, and both NumBinari and
        /// MatrixBinariAnte are raised.
        /// </summary>
        public int NumBinari
        {
            get
            {
                return _NumBinari;
            }
            set
            {
                if (_NumBinari != value)
                {
                    _NumBinari = value;

                    if (_NumBinari > _NumBinariMax)
                    {
                        _NumBinari = _NumBinariMax;
                    }

                    if (_listBinari != null)
                    {
                        _boBinario = new BOBinario();
                        _boBinario.CreaBinari(_NumBinari, _NumAnte);
                    }

                    if(_boMatrixBinarioAnta == null)
                    {
                        _boMatrixBinarioAnta = new BOMatrixBinarioAnta();
                        MatrixBinariAnte = new ObservableCollection<Binario>(_boMatrixBinarioAnta.CreaMatrixAntaBinario(_boAnta, _boBinario));
                    }
                    else
                    {
                        MatrixBinariAnte = new ObservableCollection<Binario>(_boMatrixBinarioAnta.CreaMatrixAntaBinario(_boAnta, _boBinario));
                    }

                    RaisePropertyChanged("NumBinari");
                    RaisePropertyChanged("MatrixBinariAnte");
                }
            }
        }

        /// <summary>
        /// Lowers _NumBinari through the field, so the NumBinari setter's rebuild does not run;
        /// only the NumBinari notification is raised.
        /// </summary>
        public int NumBinariMax
        {
            get
            {
                return _NumBinariMax;
            }
            set
            {
                if (_NumBinariMax != value)
                {
                    _NumBinariMax = value;

                    if (_NumBinari > _NumBinariMax)
                    {
                        _NumBinari = _NumBinariMax;
                    }

                    RaisePropertyChanged("NumBinariMax");
                    RaisePropertyChanged("NumBinari");
                }
            }
        }                

        public string TitleStep
        {
            get
            {
                return _TitleStep;
            }
            set
            {
                if (_TitleStep != value)
                {
                    _TitleStep = value;

                    RaisePropertyChanged("TitleStep");
                }
            }
        }

        public System.Windows.Controls.Primitives.ScrollBar ScrollBar
        {
            get
            {
                return _ScrollBar;
            }
            set
            {
                if (_ScrollBar != value)
                {
                    _ScrollBar = value;

                    RaisePropertyChanged("ScrollBar");
                }
            }
        }

        /// <summary>
        /// RSD, CWA, CSSD and CSWA hold the short layout values SwapOrientation picks for each
        /// arrangement; their setters only store and notify.
        /// </summary>
        public short RSD
        {
            get
            {
                return _RSD;
            }
            set
            {
                if (_RSD != value)
                {
                    _RSD = value;

                    RaisePropertyChanged("RSD");
                }
            }
        }

        public short CWA
        {
            get
            {
                return _CWA;
            }
            set
            {
                if (_CWA != value)
                {
                    _CWA = value;

                    RaisePropertyChanged("CWA");
                }
            }
        }

        public short CSSD
        {
            get
            {
                return _CSSD;
            }
            set
            {
                if (_CSSD != value)
                {
                    _CSSD = value;

                    RaisePropertyChanged("CSSD");
                }
            }
        }

        public short CSWA
        {
            get
            {
                return _CSWA;
            }
            set
            {
                if (_CSWA != value)
                {
                    _CSWA = value;

                    RaisePropertyChanged("CSWA");
                }
            }
        }

        /// <summary>
        /// SwapOrientation always sets Orientation0 and Orientation1 to opposite values, 0 and 1.
        /// </summary>
        public int Orientation0
        {
            get
            {
                return _Orientation0;
            }
            set
            {
                if (_Orientation0 != value)
                {
                    _Orientation0 = value;

                    RaisePropertyChanged("Orientation0");
                }
            }
        }

        public int Orientation1
        {
            get
            {
                return _Orientation1;
            }
            set
            {
                if (_Orientation1 != value)
                {
                    _Orientation1 = value;

                    RaisePropertyChanged("Orientation1");
                }
            }
        }

        /// <summary>
        /// Holds a StackPanel orientation name as text; OrientationStackPanelInv is always set to
        /// the other name.
        /// </summary>
        public string OrientationStackPanel
        {
            get
            {
                return _OrientationStackPanel;
            }
            set
            {
                if (_OrientationStackPanel != value)
                {
                    _OrientationStackPanel = value;

                    RaisePropertyChanged("OrientationStackPanel");
                }
            }
        }

        public string OrientationStackPanelInv
        {
            get
            {
                return _OrientationStackPanelInv;
            }
            set
            {
                if (_OrientationStackPanelInv != value)
                {
                    _OrientationStackPanelInv = value;

                    RaisePropertyChanged("OrientationStackPanelInv");
                }
            }
        }

        public string HPanelSD
        {
            get
            {
                return _HPanelSD;
            }
            set
            {
                if (_HPanelSD != value)
                {
                    _HPanelSD = value;

                    RaisePropertyChanged("HPanelSD");
                }
            }
        }

        public string HRow0
        {
            get
            {
                return _HRow0;
            }
            set
            {
                if (_HRow0 != value)
                {
                    _HRow0 = value;

                    RaisePropertyChanged("HRow0");
                }
            }
        }

        /// <summary>
        /// Unlike HRow0, this is a number rather than text.
        /// </summary>
        public double HRow0Tab2
        {
            get
            {
                return _HRow0Tab2;
            }
            set
            {
                if (_HRow0Tab2 != value)
                {
                    _HRow0Tab2 = value;

                    RaisePropertyChanged("HRow0Tab2");
                }
            }
        }

        public string WCol0
        {
            get
            {
                return _WCol0;
            }
            set
            {
                if (_WCol0 != value)
                {
                    _WCol0 = value;

                    RaisePropertyChanged("WCol0");
                }
            }
        }

        public double WCol0Tab2
        {
            get
            {
                return _WCol0Tab2;
            }
            set
            {
                if (_WCol0Tab2 != value)
                {
                    _WCol0Tab2 = value;

                    RaisePropertyChanged("WCol0Tab2");
                }
            }
        }

        public string WidthLbPrm
        {
            get
            {
                return _WidthLbPrm;
            }
            set
            {
                if (_WidthLbPrm != value)
                {
                    _WidthLbPrm = value;

                    RaisePropertyChanged("WidthLbPrm");
                }
            }
        }

        public string HeightLbPrm
        {
            get
            {
                return _HeightLbPrm;
            }
            set
            {
                if (_HeightLbPrm != value)
                {
                    _HeightLbPrm = value;

                    RaisePropertyChanged("HeightLbPrm");
                }
            }
        }

        public string WidthLbIrd
        {
            get
            {
                return _WidthLbIrd;
            }
            set
            {
                if (_WidthLbIrd != value)
                {
                    _WidthLbIrd = value;

                    RaisePropertyChanged("WidthLbIrd");
                }
            }
        }

        public string HeightLbIrd
        {
            get
            {
                return _HeightLbIrd;
            }
            set
            {
                if (_HeightLbIrd != value)
                {
                    _HeightLbIrd = value;

                    RaisePropertyChanged("HeightLbIrd");
                }
            }
        }

        /// <summary>
        /// A change re-lays out the view through SwapOrientation, which may also clamp NumAnte and
        /// NumBinari to the new limits; "Binari" is raised as well.
        /// </summary>
        public int SelectedOrientation
        {
            get
            {
                return _SelectedOrientation;
            }
            set
            {
                if (_SelectedOrientation != value)
                {
                    //modifiche CurrentPRM
                    _SelectedOrientation = value;

                    SwapOrientation();

                    RaisePropertyChanged("SelectedOrientation");
                    RaisePropertyChanged("Binari");
                }
            }
        }

        public int AngleOrientation
        {
            get
            {
                return _AngleOrientation;
            }
            set
            {
                if (_AngleOrientation != value)
                {
                    _AngleOrientation = value;

                    RaisePropertyChanged("AngleOrientation");
                }
            }
        }

        public int MirrorX
        {
            get
            {
                return _mirrorX;
            }
            set
            {
                if (_mirrorX != value)
                {
                    _mirrorX = value;

                    RaisePropertyChanged("MirrorX");
                }
            }
        }

        public int MirrorY
        {
            get
            {
                return _mirrorY;
            }
            set
            {
                if (_mirrorY != value)
                {
                    _mirrorY = value;

                    RaisePropertyChanged("MirrorY");
                }
            }
        }

        /// <summary>
        /// A change first builds any PRM lists that are still empty, then replaces the palette for
        /// the new opening type even if it was already filled. Existing sash tiles are passed to
        /// GetPrmCDSashModifyTO instead of being recreated. The field starts at 0, so assigning 0
        /// at first does nothing.
        /// </summary>
        public int TypeOpening
        {
            get
            {
                return _TypeOpening;
            }
            set
            {
                if (_TypeOpening != value)
                {
                    _TypeOpening = value;

                    createPrmLists();

                    GeometryListPrm = new ObservableCollection<GeometryVisualizer>(_BoPrm.GetPrmControlDrawed(_SelectedOrientation,_TypeOpening));

                    if (_geometryListSashPrm != null)
                    {
                        GeometryListSashPrm =
                                                new ObservableCollection<GeometryVisualizer>(
                                                    _BoPrm.GetPrmCDSashModifyTO(_geometryListSashPrm,
                                                                                    _SelectedOrientation, _TypeOpening));
                    }

                    RaisePropertyChanged("TypeOpening");
                }
            }
        }

        /// <summary>
        /// Takes an item of the orientation combo box: its parent's SelectedIndex becomes
        /// SelectedOrientation, where 0 is horizontal and any other index is vertical.
        /// </summary>
        public ComboBox CbSelectedOrientation
        {
            get
            {
                return _CbSelectedOrientation;
            }
            set
            {
                if (_CbSelectedOrientation != value)
                {
                    _CbSelectedOrientation = value;

                    var parent = (ComboBox)value.Parent;

                    int index = parent.SelectedIndex;
                    SelectedOrientation = index;

                    RaisePropertyChanged("SelectedOrientation");
                }
            }
        }

        /// <summary>
        /// The palette tile currently picked in the PRM list; a drag starts from it only when its
        /// Tag is a Prm.
        /// </summary>
        public GeometryVisualizer SelectedPRM
        {
            get
            {
                return _SelectedPRM;
            }
            set
            {
                if (_SelectedPRM != value)
                {
                    _SelectedPRM = value;

                    RaisePropertyChanged("SelectedPRM");
                }
            }
        }

        /// <summary>
        /// Same as SelectedPRM, for the IRD list and an Ird tag.
        /// </summary>
        public GeometryVisualizer SelectedIRD
        {
            get
            {
                return _SelectedIRD;
            }
            set
            {
                if (_SelectedIRD != value)
                {
                    _SelectedIRD = value;

                    RaisePropertyChanged("SelectedIRD");
                }
            }
        }
        
        /// <summary>
        /// Saved in SliderStruct.AutoSormonti as 0 or 1.
        /// </summary>
        public bool IncrociAnteSormonto
        {
            get
            {
                return _IncrociAnteSormonto;
            }
            set
            {
                if (_IncrociAnteSormonto != value)
                {
                    _IncrociAnteSormonto = value;

                    RaisePropertyChanged("IncrociAnteSormonto");
                }
            }
        }

        /// <summary>
        /// Saved in SliderStruct.AutoRiporti as 0 or 1.
        /// </summary>
        public bool RiportiAnteComplanari
        {
            get
            {
                return _RiportiAnteComplanari;
            }
            set
            {
                if (_RiportiAnteComplanari != value)
                {
                    _RiportiAnteComplanari = value;

                    RaisePropertyChanged("RiportiAnteComplanari");
                }
            }
        }

        public CysaRio.Model.Anta SelectedAnta
        {
            get
            {
                return _SelectedAnta;
            }
            set
            {
                if (_SelectedAnta != value)
                {
                    _SelectedAnta = value;

                    RaisePropertyChanged("SelectedAnta");
                }
            }
        }

        /// <summary>
        /// Notifies on every assignment, even of the same brush.
        /// </summary>
        public Brush ColoreAnta 
        {
            get
            {
                return _ColoreAnta;
            }
            set 
            { 
                _ColoreAnta = value;
                RaisePropertyChanged("ColoreAnta");
            } 
        }

        /// <summary>
        /// Saved in SliderStruct.HND, with null turned into an empty string; the values offered are
        /// in HNDValues.
        /// </summary>
        public string SelectedHNDValue
        {
            get
            {
                return _SelectedHNDValue;
            }
            set
            {
                if (_SelectedHNDValue != value)
                {
                    _SelectedHNDValue = value;

                    RaisePropertyChanged("SelectedHNDValue");
                }
            }
        }

        /// <summary>
        /// Saved in SliderStruct.LCK in the same way; the values offered are in LCKValues.
        /// </summary>
        public string SelectedLCKValue
        {
            get
            {
                return _SelectedLCKValue;
            }
            set
            {
                if (_SelectedLCKValue != value)
                {
                    _SelectedLCKValue = value;

                    RaisePropertyChanged("SelectedLCKValue");
                }
            }
        }

        /// <summary>
        /// Saved in SliderStruct.CustomHND, with null turned into an empty string.
        /// </summary>
        public string SelectedCustomHNDValue
        {
            get
            {
                return _SelectedCustomHNDValue;
            }
            set
            {
                if (_SelectedCustomHNDValue != value)
                {
                    _SelectedCustomHNDValue = value;

                    RaisePropertyChanged("SelectedCustomHNDValue");
                }
            }
        }

        /// <summary>
        /// SwapOrientation sets RowSpanOrientation and ColSpanOrientation to 1 and 2, or to 2 and
        /// 1.
        /// </summary>
        public int RowSpanOrientation
        {
            get
            {
                return _RowSpanOrientation;
            }
            set
            {
                if (_RowSpanOrientation != value)
                {
                    _RowSpanOrientation = value;

                    RaisePropertyChanged("RowSpanOrientation");
                }
            }
        }

        public int ColSpanOrientation
        {
            get
            {
                return _ColSpanOrientation;
            }
            set
            {
                if (_ColSpanOrientation != value)
                {
                    _ColSpanOrientation = value;

                    RaisePropertyChanged("ColSpanOrientation");
                }
            }
        }

        /// <summary>
        /// Holds a ScrollBarVisibility name as text; SwapOrientation decides which of the two is
        /// "Disabled".
        /// </summary>
        public string LVIrdScrollHoriz
        {
            get
            {
                return _LVIrdScrollHoriz;
            }
            set
            {
                if (_LVIrdScrollHoriz != value)
                {
                    _LVIrdScrollHoriz = value;

                    RaisePropertyChanged("LVIrdScrollHoriz");
                }
            }
        }

        public string LVIrdScrollVert
        {
            get
            {
                return _LVIrdScrollVert;
            }
            set
            {
                if (_LVIrdScrollVert != value)
                {
                    _LVIrdScrollVert = value;

                    RaisePropertyChanged("LVIrdScrollVert");
                }
            }
        }
        #endregion

        #endregion
    }
}
