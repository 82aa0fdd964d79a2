/*
 * Drives a step wizard that composes elements out of four groups of DXF profiles (MntTrv, Dist,
 * Press, Cart), using a native library imported from fp_pro.exe. CurrentStep counts the steps from
 * 0 to 5. Next on step 4 starts a BackgroundWorker, which loads the checked items into the native
 * cache and calls createElement once for every combination, collecting each name that comes back.
 * When the run completes, the native vectors are deleted, the results move into
 * ComposedElementsList, the wizard reaches step 5, and four unused-element reports are parsed into
 * MissingPointsElementsList. Selecting an item in any list reads dxfPath + Serie + name + ".dxf"
 * and renders it into a gDocument preview.
 */
using NorreRex.Model;
using NorreRex.Model.FppCompAuto;
using NorreRex.ViewModel.TornevioCompAuto;
using FppTranslator;
using Geometry.gmDocument;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using ResourceLibrary.Messages;
using System.Windows.Threading;
using System.Text;

namespace NorreRex.ViewModel.FppCompAuto
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// </summary>
    public class MainCompAutoViewModel : ViewModelBase
    {
        #region const

        /// <summary>
        /// Every DllImport below binds to this module name, so all native entry points come from
        /// the same loaded module and share its global state (the vectors filled and cleared across
        /// a run).
        /// </summary>
        const string DllFilePath = "fp_pro.exe";

        #endregion

        #region GeneratedElementsList

        /// <summary>
        /// Names returned by CreateElement during one run. The worker clears it at the start of
        /// each run. On completion without a stop, it is copied into ComposedElementsList; after a
        /// stop it is left as it is.
        /// </summary>
        List<SelectableItemClass> GeneratedElementsList;

        #endregion

        #region Close Window

        private bool _CloseSignal;
        /// <summary>
        /// Set to true by both Finish and Cancel; the change notification is how the view learns it
        /// should close.
        /// </summary>
        public bool CloseSignal
        {
            get { return _CloseSignal; }
            set
            {
                _CloseSignal = value;
                RaisePropertyChanged("CloseSignal");
            }
        }

        #endregion

        #region Path &dxfPath

        private string _dxfPath;
        /// <summary>
        /// The setter normalises the folder so it always ends in exactly one separator:
        /// "D:\profiles" and "D:\profiles\\" both become "D:\profiles\". Every path built in this
        /// class concatenates dxfPath + Serie + separator + name, so a missing or doubled separator
        /// here would break all of those paths. The value must be non-null, because TrimEnd is
        /// called on it directly.
        /// </summary>
        public string dxfPath
        {
            get { return _dxfPath; }
            set
            {
                _dxfPath = value;
                _dxfPath = _dxfPath.TrimEnd(System.IO.Path.DirectorySeparatorChar);
                _dxfPath = _dxfPath + System.IO.Path.DirectorySeparatorChar.ToString();
            }
        }

        #endregion

        #region Serie

        private string _Serie;
        /// <summary>
        /// Subfolder under dxfPath that holds the profile DXF files. It is also passed as the
        /// series argument to AddInVectorsGlobal and createElement.
        /// </summary>
        public string Serie
        {
            get { return _Serie; }
            set
            {
                _Serie = value;
                RaisePropertyChanged("Serie");
            }
        }

        #endregion

        #region FacType

        private string _FacType;
        /// <summary>
        /// Passed unchanged as TypeFac to every createElement call.
        /// </summary>
        public string FacType
        {
            get { return _FacType; }
            set
            {
                _FacType = value;
                RaisePropertyChanged("FacType");
            }
        }

        #endregion

        #region ElementType

        private string _elementType;
        /// <summary>
        /// Compared with the translated "MONTANTE_2" text in the worker to choose TypeProf: 3 on a
        /// match, 6 otherwise.
        /// </summary>
        public string ElementType
        {
            get { return _elementType; }
            set
            {
                _elementType = value;
                RaisePropertyChanged("ElementType");
            }
        }

        #endregion

        #region Step

        private string _TitleStep;
        /// <summary>
        /// Holds "Step Numero " plus the one-based step. The equality check stops a notification
        /// from being raised when the text does not change.
        /// </summary>
        public string TitleStep
        {
            get { return _TitleStep; }
            set
            {
                if (_TitleStep != value)
                {
                    _TitleStep = value;
                    RaisePropertyChanged("TitleStep");
                }
            }
        }

        private int _CurrentStep;
        /// <summary>
        /// Zero-based wizard step, from 0 to 5. Next is disabled on 5, Prev on 0 and 5, and Finish
        /// is enabled only on 5. Next never reaches 5 by itself: it only starts the worker, and
        /// worker_RunWorkerCompleted makes the final increment.
        /// </summary>
        public int CurrentStep
        {
            get { return _CurrentStep; }
            set
            {
                if (_CurrentStep != value)
                {
                    _CurrentStep = value;
                    RaisePropertyChanged("CurrentStep");
                }
            }
        }
        #endregion

        #region MntTrvList

        private gDocument _gDocumentElementMntTrv;
        /// <summary>
        /// Preview drawing of the MntTrv item selected last; it is replaced with a new gDocument on
        /// every selection.
        /// </summary>
        public gDocument gDocumentElementMntTrv
        {
            get { return _gDocumentElementMntTrv; }
            set
            {
                _gDocumentElementMntTrv = value;
                RaisePropertyChanged("gDocumentElementMntTrv");
            }

        }

        private ObservableCollection<SelectableItemClass> _MntTrvList;
        /// <summary>
        /// Source items for the MntTrv group. The worker uses only the items whose SI_selected is
        /// true. The constructor does not create this list, so it must be assigned before the
        /// select/deselect commands are queried, because those read Count.
        /// </summary>
        public ObservableCollection<SelectableItemClass> MntTrvList
        {
            get { return _MntTrvList; }
            set
            {
                _MntTrvList = value;
                RaisePropertyChanged("MntTrvList");
            }
        }

        private SelectableItemClass _SelectedMntTrvItem;
        /// <summary>
        /// Setting this loads and renders the chosen profile. The value must be non-null, since
        /// SI_itemName is read at once. The display name may carry a suffix that starts with ", (",
        /// and only the text before it names the file: "AB12, (x)" gives dxfPath + Serie +
        /// "\AB12.dxf".
        /// </summary>
        public SelectableItemClass SelectedMntTrvItem
        {
            get { return _SelectedMntTrvItem; }
            set
            {
                _SelectedMntTrvItem = value;
                // Marker for the start of the display suffix; the same marker is stripped
                // everywhere a display name is turned into a file or native code.
                string constant = ", (";
                int indexOfCharPrecent = value.SI_itemName.IndexOf(constant);
                string itemName = "";
                string pathFullName = "";
                // IndexOf returns -1 when there is no suffix, and then the whole name is the file
                // name. A match at index 0 would give an empty base name, which makes the path
                // ".dxf".
                if (indexOfCharPrecent != -1)
                {
                    itemName = value.SI_itemName.Substring(0, indexOfCharPrecent);
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + itemName + ".dxf";
                }
                else
                {
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + value.SI_itemName + ".dxf";
                }

                // A fresh DxfDocument is used for each selection, so no entities from an earlier
                // preview are carried over.
                BrareRel.DxfDocument tmpDxfDocument = new BrareRel.DxfDocument();

                tmpDxfDocument.ReadDXFProfile(pathFullName, false, "", "", false, false, false, false);

                gDocument tmpGdocumentElement = new gDocument();
                // The entities are moved to the origin and then drawn into a new gDocument.
                // Assigning that gDocument through the property raises the notification the
                // preview binds to.
                tmpDxfDocument.EL.MoveToOrigin(true, 0);
                tmpDxfDocument.EL.DrawWpf(ref tmpGdocumentElement, 1, false);
                gDocumentElementMntTrv = tmpGdocumentElement;
                RaisePropertyChanged("SelectedMntTrvItem");
            }
        }

        #endregion

        #region DistList

        private gDocument _gDocumentElementDist;
        /// <summary>
        /// Preview drawing of the selected Dist item, built the same way as the MntTrv preview.
        /// </summary>
        public gDocument gDocumentElementDist
        {
            get { return _gDocumentElementDist; }
            set
            {
                _gDocumentElementDist = value;
                RaisePropertyChanged("gDocumentElementDist");
            }

        }

        private ObservableCollection<SelectableItemClass> _DistList;
        /// <summary>
        /// Source items for the Dist group. Its checked items are used only when DistTypeToUse is
        /// DIST_TYPE_STD.
        /// </summary>
        public ObservableCollection<SelectableItemClass> DistList
        {
            get { return _DistList; }
            set
            {
                _DistList = value;
                RaisePropertyChanged("DistList");
            }
        }

        private SelectableItemClass _SelectedDistItem;
        /// <summary>
        /// Follows the same load-and-render steps as SelectedMntTrvItem, with the result going to
        /// gDocumentElementDist. The value must be non-null.
        /// </summary>
        public SelectableItemClass SelectedDistItem
        {
            get { return _SelectedDistItem; }
            set
            {
                _SelectedDistItem = value;

                string constant = ", (";
                int indexOfCharPrecent = value.SI_itemName.IndexOf(constant);
                string itemName = "";
                string pathFullName = "";
                if (indexOfCharPrecent != -1)
                {
                    itemName = value.SI_itemName.Substring(0, indexOfCharPrecent);
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + itemName + ".dxf";
                }
                else
                {
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + value.SI_itemName + ".dxf";
                }

                BrareRel.DxfDocument tmpDxfDocument = new BrareRel.DxfDocument();

                tmpDxfDocument.ReadDXFProfile(pathFullName, false, "", "", false, false, false, false);

                gDocument tmpGdocumentElement = new gDocument();
                tmpDxfDocument.EL.MoveToOrigin(true, 0);
                tmpDxfDocument.EL.DrawWpf(ref tmpGdocumentElement, 1, false);
                gDocumentElementDist = tmpGdocumentElement;

                RaisePropertyChanged("SelectedDistItem");
            }
        }

        private string _DistTypeToUse;
        /// <summary>
        /// Chooses how the Dist part is supplied. With DIST_TYPE_STD the checked DistList items are
        /// combined. With DIST_TYPE_SPACE the DistSpace text is passed instead, and no Dist items
        /// go to the native cache.
        /// </summary>
        public string DistTypeToUse
        {
            get { return _DistTypeToUse; }
            set
            {
                _DistTypeToUse = value;
                RaisePropertyChanged("DistTypeToUse");
            }

        }

        private string _DistSpace;
        /// <summary>
        /// Text passed as the dist argument when DistTypeToUse is DIST_TYPE_SPACE; the constructor
        /// sets it to "0". The setter raises no change notification.
        /// </summary>
        public string DistSpace
        {
            get { return _DistSpace; }
            set
            {
                _DistSpace = value;
            }
        }

        #endregion

        #region PressList

        private gDocument _gDocumentElementPress;
        /// <summary>
        /// Preview drawing of the selected Press item.
        /// </summary>
        public gDocument gDocumentElementPress
        {
            get { return _gDocumentElementPress; }
            set
            {
                _gDocumentElementPress = value;
                RaisePropertyChanged("gDocumentElementPress");
            }
        }

        private ObservableCollection<SelectableItemClass> _PressList;
        /// <summary>
        /// Source items for the Press group; the worker uses its checked items when PressSelected
        /// is true.
        /// </summary>
        public ObservableCollection<SelectableItemClass> PressList
        {
            get { return _PressList; }
            set
            {
                _PressList = value;
                RaisePropertyChanged("PressList");
            }
        }

        private SelectableItemClass _SelectedPressItem;
        /// <summary>
        /// Follows the same load-and-render steps as SelectedMntTrvItem, with the result going to
        /// gDocumentElementPress. The value must be non-null.
        /// </summary>
        public SelectableItemClass SelectedPressItem
        {
            get { return _SelectedPressItem; }
            set
            {
                _SelectedPressItem = value;

                string constant = ", (";
                int indexOfCharPrecent = value.SI_itemName.IndexOf(constant);
                string itemName = "";
                string pathFullName = "";
                if (indexOfCharPrecent != -1)
                {
                    itemName = value.SI_itemName.Substring(0, indexOfCharPrecent);
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + itemName + ".dxf";
                }
                else
                {
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + value.SI_itemName + ".dxf";
                }

                BrareRel.DxfDocument tmpDxfDocument = new BrareRel.DxfDocument();

                tmpDxfDocument.ReadDXFProfile(pathFullName, false, "", "", false, false, false, false);

                gDocument tmpGdocumentElement = new gDocument();
                tmpDxfDocument.EL.MoveToOrigin(true, 0);
                tmpDxfDocument.EL.DrawWpf(ref tmpGdocumentElement, 1, false);
                gDocumentElementPress = tmpGdocumentElement;
                RaisePropertyChanged("SelectedPressItem");
            }
        }

        #endregion

        #region CartList

        private gDocument _gDocumentElementCart;
        /// <summary>
        /// Preview drawing of the selected Cart item.
        /// </summary>
        public gDocument gDocumentElementCart
        {
            get { return _gDocumentElementCart; }
            set
            {
                _gDocumentElementCart = value;
                RaisePropertyChanged("gDocumentElementCart");
            }
        }

        private ObservableCollection<SelectableItemClass> _CartList;
        /// <summary>
        /// Source items for the Cart group; the worker uses its checked items when CartSelected is
        /// true.
        /// </summary>
        public ObservableCollection<SelectableItemClass> CartList
        {
            get { return _CartList; }
            set
            {
                _CartList = value;
                RaisePropertyChanged("CartList");
            }
        }


        private SelectableItemClass _SelectedCartItem;
        /// <summary>
        /// Follows the same load-and-render steps as SelectedMntTrvItem, with the result going to
        /// gDocumentElementCart. The value must be non-null.
        /// </summary>
        public SelectableItemClass SelectedCartItem
        {
            get { return _SelectedCartItem; }
            set
            {
                _SelectedCartItem = value;

                string constant = ", (";
                int indexOfCharPrecent = value.SI_itemName.IndexOf(constant);
                string itemName = "";
                string pathFullName = "";
                if (indexOfCharPrecent != -1)
                {
                    itemName = value.SI_itemName.Substring(0, indexOfCharPrecent);
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + itemName + ".dxf";
                }
                else
                {
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + value.SI_itemName + ".dxf";
                }

                BrareRel.DxfDocument tmpDxfDocument = new BrareRel.DxfDocument();

                tmpDxfDocument.ReadDXFProfile(pathFullName, false, "", "", false, false, false, false);

                gDocument tmpGdocumentElement = new gDocument();
                tmpDxfDocument.EL.MoveToOrigin(true, 0);
                tmpDxfDocument.EL.DrawWpf(ref tmpGdocumentElement, 1, false);
                gDocumentElementCart = tmpGdocumentElement;
                RaisePropertyChanged("SelectedCartItem");
            }
        }

        #endregion

        #region Checkboxes

        /// <summary>
        /// Group switches. All start true, and _NextCommand needs at least two of them. A group
        /// that is off is not read from its list, and it contributes "" as its name. All four flags
        /// are passed to every native cache and create call.
        /// </summary>
        public bool MntTrvSelected { get; set; }

        public bool DistSelected { get; set; }

        public bool PressSelected { get; set; }

        public bool CartSelected { get; set; }

        #endregion

        #region LogMessage

        private string _LogMessage;
        /// <summary>
        /// Run log. The worker resets it to the wait text, then appends one block for each
        /// combination that produced a name: the four input names, then the result marked with an
        /// arrow.
        /// </summary>
        public string LogMessage
        {
            get { return _LogMessage; }
            set
            {
                _LogMessage = value;
                RaisePropertyChanged("LogMessage");
            }
        }

        #endregion

        #region CreationProgress

        private int _CreationProgress;
        /// <summary>
        /// Percentage from 0 to 100 for the progress bar. The worker updates it after each
        /// combination, and a stopped run resets it to 0.
        /// </summary>
        public int CreationProgress
        {
            get { return _CreationProgress; }
            set
            {
                _CreationProgress = value;
                RaisePropertyChanged("CreationProgress");
            }
        }

        #endregion

        #region DLL Function(s)

        /// <summary>
        /// Each Get*UnusedElem returns a native ANSI string that the caller copies and then frees
        /// with FreeHGlobal. "Invalid" is read as no data. Otherwise it holds records separated by
        /// '|', each with ';'-separated fields, and the third non-empty field is a numeric code.
        /// </summary>
        [DllImport(DllFilePath, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr GetMntTrvUnusedElem();
        [DllImport(DllFilePath, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr GetDistUnusedElem();
        [DllImport(DllFilePath, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr GetPressUnusedElem();
        [DllImport(DllFilePath, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr GetCartUnusedElem();
        /// <summary>
        /// Creates one element from a combination of the four names. It returns a native ANSI
        /// string holding the created name, or "Invalid"; the caller frees it with FreeHGlobal.
        /// </summary>
        [DllImport(DllFilePath, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr createElement(int TypeProf, string TypeFac, string SerieProf, string mnttrv, string dist, string press, string cart, bool useMntTrv, bool useDist, bool usePress, bool useCart, bool UseSpaceInsteadOfDistDxf);
        /// <summary>
        /// Adds one item of the given group type to the native global cache. It is called once for
        /// each checked item before any createElement call.
        /// </summary>
        [DllImport(DllFilePath, CallingConvention = CallingConvention.Cdecl)]
        static extern void AddInVectorsGlobal(int type, string serie, string codice, bool useMntTrv, bool useDist, bool usePress, bool useCart);
        /// <summary>
        /// Empties the native cache. It is called at the start of each run, so items from an
        /// earlier run are not mixed in.
        /// </summary>
        [DllImport(DllFilePath, CallingConvention = CallingConvention.Cdecl)]
        static extern void ClearVectorsGlobal();
        /// <summary>
        /// Called once, after all items have been cached and before creation. It receives the four
        /// group flags, plus true when the space mode replaces Dist items.
        /// </summary>
        [DllImport(DllFilePath, CallingConvention = CallingConvention.Cdecl)]
        static extern void RemoveUselessDataInVector(bool mnttrv_needed, bool dist_needed, bool press_needed, bool cart_needed, bool useSpaceInsteadOfDist);
        /// <summary>
        /// Releases the native vectors; worker_RunWorkerCompleted calls it first.
        /// </summary>
        [DllImport(DllFilePath, CallingConvention = CallingConvention.Cdecl)]
        static extern void DeleteVectors();

        /// <summary>
        /// Thin wrapper over AddInVectorsGlobal, passing every argument through unchanged.
        /// </summary>
        public static void AddElementToCache(int type, string serie, string codice, bool useMntTrv, bool useDist, bool usePress, bool useCart)
        {
            AddInVectorsGlobal(type, serie, codice, useMntTrv, useDist, usePress, useCart);
        }

        /// <summary>
        /// Strips the ", (" suffix from each of the four names, calls createElement with them in
        /// MntTrv, Dist, Press, Cart order, copies the returned string and frees the native buffer.
        /// "Invalid" is turned into "". For example, press "P7, (2)" is sent as "P7". An empty name
        /// stays empty, since IndexOf gives -1. The check uses &gt; 0, so a marker at index 0
        /// leaves that name unchanged. All four names must be non-null.
        /// </summary>
        public static string CreateElement(int TypeProf, string TypeFac, string SerieProf, string mnttrv, string dist, string press, string cart, bool useMntTrv, bool useDist, bool usePress, bool useCart, bool UseSpaceInsteadOfDistDxf)
        {
            string constant = ", (";
            int indexOfCharPrecent = mnttrv.IndexOf(constant);
            string mnttrvtmp = mnttrv;
            if (indexOfCharPrecent > 0)
                mnttrvtmp = mnttrv.Substring(0, indexOfCharPrecent);

            indexOfCharPrecent = dist.IndexOf(constant);
            string disttmp = dist;
            if (indexOfCharPrecent > 0)
                disttmp = dist.Substring(0, indexOfCharPrecent);

            indexOfCharPrecent = cart.IndexOf(constant);
            string carttmp = cart;
            if (indexOfCharPrecent > 0)
                carttmp = cart.Substring(0, indexOfCharPrecent);

            indexOfCharPrecent = press.IndexOf(constant);
            string presstmp = press;
            if (indexOfCharPrecent > 0)
                presstmp = press.Substring(0, indexOfCharPrecent);

            IntPtr data = createElement(TypeProf, TypeFac, SerieProf, mnttrvtmp, disttmp, presstmp, carttmp, useMntTrv, useDist, usePress, useCart, UseSpaceInsteadOfDistDxf);
            // The string is copied into managed memory before the buffer is freed; reading it
            // after FreeHGlobal would touch released memory. A zero pointer gives null, which the
            // worker treats the same as "".
            string creationOutput = Marshal.PtrToStringAnsi(data);
            Marshal.FreeHGlobal(data);
            if (creationOutput == "Invalid")
                creationOutput = "";
            return creationOutput;
        }

        #endregion

        #region commands

        /// <summary>
        /// Bound by the view. Each one pairs an execute method with a can-execute method further
        /// down.
        /// </summary>
        public RelayCommand CmdCancel { get; private set; }
        public RelayCommand CmdNext { get; private set; }
        public RelayCommand CmdPrev { get; private set; }
        public RelayCommand CmdFinish { get; private set; }
        public RelayCommand CmdSelectAllMntTrvElements { get; private set; }
        public RelayCommand CmdDeselectAllMntTrvElements { get; private set; }
        public RelayCommand CmdSelectAllDistElements { get; private set; }
        public RelayCommand CmdDeselectAllDistElements { get; private set; }
        public RelayCommand CmdSelectAllPressElements { get; private set; }
        public RelayCommand CmdDeselectAllPressElements { get; private set; }
        public RelayCommand CmdSelectAllCartElements { get; private set; }
        public RelayCommand CmdDeselectAllCartElements { get; private set; }
        public RelayCommand CmdStopElementsCreation { get; private set; }
        public RelayCommand CmdDeleteSelectedElements { get; private set; }
        public RelayCommand CmdMissingContactElementsShow { get; private set; }
        public RelayCommand CmdCreatedElementsShow { get; private set; }

        #endregion

        #region Creation elements variable
        /// <summary>
        /// One worker is reused for every run. Its handlers are attached just before RunWorkerAsync
        /// and detached in the completed handler, so each run fires exactly one handler of each
        /// kind.
        /// </summary>
        private readonly BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Set true when a run starts; it enables Stop and disables Cancel. Only the stop path of
        /// the completed handler resets it to false.
        /// </summary>
        private bool elementsCreationThreadStarted;
        /// <summary>
        /// Set by the Stop command and polled in the innermost creation loop. The completed handler
        /// uses it to choose between the stop path and the normal path, then resets it on the stop
        /// path.
        /// </summary>
        private bool stopElementsCreationThread;
        #endregion

        #region Buttons Activation

        /// <summary>
        /// Checked by the Can methods together with the step checks. The worker clears all four
        /// when a run begins, and the completed handler sets them back.
        /// </summary>
        private bool NextEnabled = true;
        private bool PrevEnabled = true;
        private bool CancelEnabled = true;
        private bool FinishEnabled = true;

        #endregion

        #region accessor

        /// <summary>
        /// Creates the result lists and sets the defaults: standard Dist mode, space "0", empty
        /// log, progress 0, all four groups on, and wires every command. The four source lists are
        /// not created here and must be assigned from outside.
        /// </summary>
        public MainCompAutoViewModel()
        {
            GeneratedElementsList = new List<SelectableItemClass>();
            // Assigned through the property so the setter also sets thereAreVisibleElem to true
            // for the empty list.
            ComposedElementsList = new ObservableCollection<SelectableItemClass>();
            MissingPointsElementsList = new ObservableCollection<ProfileIncompleteItemClass>();

            DistTypeToUse = GenericConstants.DIST_TYPE_STD;
            DistSpace = "0";

            LogMessage = "";

            //progress bar
            CreationProgress = 0;

            MntTrvSelected = true;
            DistSelected = true;
            PressSelected = true;
            CartSelected = true;

            // Navigation commands. Their can-execute methods read CurrentStep and the button
            // flags.
            CmdNext = new RelayCommand(() => _NextCommand(), () => _Can_NextCommand());
            CmdPrev = new RelayCommand(() => _PrevCommand(), () => _Can_PrevCommand());
            CmdFinish = new RelayCommand(() => _FinishCommand(), () => _Can_FinishCommand());
            CmdCancel = new RelayCommand(() => _CancelCommand(), () => _Can_CancelCommand());

            CmdSelectAllMntTrvElements = new RelayCommand(() => _SelectAllMntTrvCommand(), () => _Can_SelectAllMntTrvCommand());
            CmdDeselectAllMntTrvElements = new RelayCommand(() => _DeselectAllMntTrvCommand(), () => _Can_DeselectAllMntTrvCommand());
            CmdSelectAllDistElements = new RelayCommand(() => _SelectAllDistCommand(), () => _Can_SelectAllDistCommand());
            CmdDeselectAllDistElements = new RelayCommand(() => _DeselectAllDistCommand(), () => _Can_DeselectAllDistCommand());
            CmdSelectAllPressElements = new RelayCommand(() => _SelectAllPressCommand(), () => _Can_SelectAllPressCommand());
            CmdDeselectAllPressElements = new RelayCommand(() => _DeselectAllPressCommand(), () => _Can_DeselectAllPressCommand());
            CmdSelectAllCartElements = new RelayCommand(() => _SelectAllCartCommand(), () => _Can_SelectAllCartCommand());
            CmdDeselectAllCartElements = new RelayCommand(() => _DeselectAllCartCommand(), () => _Can_DeselectAllCartCommand());

            CmdStopElementsCreation = new RelayCommand(() => _StopElementsCreationCommand(), () => _Can_StopElementsCreationCommand());

            // The delete command works on ComposedElementsList, the list of created elements.
            CmdDeleteSelectedElements = new RelayCommand(() => _DeleteSelectedPressCommand(), () => _Can_DeleteSelectedPressCommand());

            CmdMissingContactElementsShow = new RelayCommand(() => _MissingContactElementsShowCommand(), () => _Can_MissingContactElementsShowCommand());
            CmdCreatedElementsShow = new RelayCommand(() => _CreatedElementsShowCommand(), () => _Can_CreatedElementsShowCommand());
        }

        #endregion

        #region logic

        /// <summary>
        /// Next is disabled on the last step (5) and while the button flags are cleared by a
        /// running worker.
        /// </summary>
        public bool _Can_NextCommand()
        {
            if ((_CurrentStep == 5) || NextEnabled == false)
                return false;
            return true;
        }

        /// <summary>
        /// Advances one step. On reaching 5 it goes back to 4 and counts the checked groups. If
        /// more than one group is on, it starts the worker, and the completion handler later makes
        /// the real move to 5. For example, Press and Cart on gives 2, so the run starts; only Cart
        /// on gives 1, and a message is shown instead.
        /// </summary>
        public void _NextCommand()
        {
            CurrentStep++;

            if (CurrentStep == 5)
            {
                // The step stays at 4 while creation runs, so the title and Prev/Finish checks
                // still see the pre-run step.
                CurrentStep--;

                int numberOfElementSelected = 0;

                if (MntTrvSelected == true)
                {
                    numberOfElementSelected++;
                }

                if (DistSelected == true)
                {
                    numberOfElementSelected++;
                }

                if (PressSelected == true)
                {
                    numberOfElementSelected++;
                }

                if (CartSelected == true)
                {
                    numberOfElementSelected++;
                }

                // A single group is not enough to compose an element, so at least two are
                // required.
                if (numberOfElementSelected > 1)
                {
                    // The result lists are bound by the final review, so they are emptied here,
                    // on the UI thread, and not by the worker.
                    if (MissingPointsElementsList != null && MissingPointsElementsList.Count > 0)
                    {
                        MissingPointsElementsList.Clear();
                    }
                    if (ComposedElementsList != null && ComposedElementsList.Count > 0)
                    { 
                        ComposedElementsList.Clear(); 
                    }
                    // IsBusy stops a second Next click during a run from attaching the handlers
                    // twice or starting the worker again.
                    if (!worker.IsBusy)
                    {
                        worker.DoWork += worker_DoWork;
                        worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                        worker.RunWorkerAsync();
                    }
                }
                else
                {
                    // Sent with the wizard's token, so only recipients registered on
                    // MessengerToken_MainViewModelCompAuto show the message.
                    ShowMessageBoxMessage message = new ShowMessageBoxMessage(FppTranslatorMsg.GetValue("NESSUNA_VOCE_SELEZIONATA", ""));
                    Messenger.Default.Send<ShowMessageBoxMessage>(message, GenericConstants.MessengerToken_MainViewModelCompAuto);

                }
            }
            // Uses the step after the adjustment above, so while a run is starting the title reads
            // "Step Numero 5".
            TitleStep = "Step Numero " + (CurrentStep + 1);
        }

        /// <summary>
        /// Prev is disabled on the first step, on the final step and during a run.
        /// </summary>
        public bool _Can_PrevCommand()
        {
            if ((_CurrentStep == 0) || (_CurrentStep == 5) || PrevEnabled == false)
                return false;
            return true;
        }

        /// <summary>
        /// Only decrements and refreshes the title; no data is cleared when going back.
        /// </summary>
        public void _PrevCommand()
        {
            CurrentStep--;
            TitleStep = "Step Numero " + (CurrentStep + 1);
        }

        /// <summary>
        /// Finish is available only on step 5, which is reached only after a run completes without
        /// a stop.
        /// </summary>
        public bool _Can_FinishCommand()
        {
            if ((_CurrentStep != 5) || FinishEnabled == false)
                return false;
            return true;
        }

        /// <summary>
        /// close window
        /// </summary>
        public void _FinishCommand()
        {
            // The window closes through the CloseSignal binding; the log entry follows.
            CloseSignal = true;
            FppLogManager.LogManager.WriteLogInfo("Finish Execute");
        }

        /// <summary>
        /// Cancel is disabled while elementsCreationThreadStarted is true and on the final step.
        /// </summary>
        public bool _Can_CancelCommand()
        {
            if ((CancelEnabled == false) || elementsCreationThreadStarted == true || (_CurrentStep == 5))
                return false;
            return true;
        }

        /// <summary>
        /// close window if click on x or CancelButton
        /// </summary> 
        public void _CancelCommand()
        {
            CloseSignal = true;
            FppLogManager.LogManager.WriteLogInfo("Cancel Execute");
        }

        /// <summary>
        /// Runs on a worker thread. It resets the native cache and the result list, disables
        /// navigation, takes a copy of the checked items of each active group and caches them
        /// natively, then visits every combination of one item per active group, calling
        /// CreateElement for each and recording every name returned.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {

            // Clearing the native cache comes first, so each run starts from only the items added
            // below.
            ClearVectorsGlobal();
            if (GeneratedElementsList != null && GeneratedElementsList.Count > 0)
            {
                GeneratedElementsList.Clear(); 
            }
            //decalaro lo stato in attesa di fine elaborazione
            NextEnabled = false;
            PrevEnabled = false;
            CancelEnabled = false;
            FinishEnabled = false;

            // The log is reset and then given the wait text, so each run's log starts fresh.
            LogMessage = "";
            LogMessage += FppTranslatorMsg.GetValue("ATTENDERE_PREGO", true, false);
            // Makes the Stop command available for this run.
            elementsCreationThreadStarted = true;
            //get selected elements
            IEnumerable<SelectableItemClass> selectedMntTrvElements = Enumerable.Empty<SelectableItemClass>();
            IEnumerable<SelectableItemClass> selectedDistElements = Enumerable.Empty<SelectableItemClass>();
            IEnumerable<SelectableItemClass> selectedPressElements = Enumerable.Empty<SelectableItemClass>();
            IEnumerable<SelectableItemClass> selectedCartElements = Enumerable.Empty<SelectableItemClass>();

            if (MntTrvSelected == true)
            {
                // The selection is copied from the bound lists once, so Count() and ElementAt()
                // below see the same items for the whole run.
                selectedMntTrvElements = MntTrvList.Where(x => x.SI_selected == true).ToList();
            }

            if (DistSelected == true)
            {
                selectedDistElements = DistList.Where(x => x.SI_selected == true).ToList();
            }

            if (PressSelected == true)
            {
                selectedPressElements = PressList.Where(x => x.SI_selected == true).ToList();
            }

            if (CartSelected == true)
            {
                selectedCartElements = CartList.Where(x => x.SI_selected == true).ToList();
            }

            // Each checked MntTrv item, without its ", (" suffix, is cached as MONT_TYPE. The
            // three loops below do the same for Dist, Press and Cart with their own type
            // constants.
            for (int i = 0; i < selectedMntTrvElements.Count(); i++)
            {
                string constant = ", (";
                int indexOfCharPrecent = selectedMntTrvElements.ElementAt(i).SI_itemName.IndexOf(constant);
                string itemName = "";
                if (indexOfCharPrecent != -1)
                {
                    itemName = selectedMntTrvElements.ElementAt(i).SI_itemName.Substring(0, indexOfCharPrecent);
                }
                else
                {
                    itemName = selectedMntTrvElements.ElementAt(i).SI_itemName;
                }
                AddElementToCache(GenericConstants.MONT_TYPE, Serie, itemName, MntTrvSelected, DistSelected, PressSelected, CartSelected);
            }

            // In space mode no Dist items are cached, because DistSpace replaces them in every
            // combination.
            if (DistTypeToUse == GenericConstants.DIST_TYPE_STD)
            {
                for (int i = 0; i < selectedDistElements.Count(); i++)
                {

                    string constant = ", (";
                    int indexOfCharPrecent = selectedDistElements.ElementAt(i).SI_itemName.IndexOf(constant);
                    string itemName = "";
                    if (indexOfCharPrecent != -1)
                    {
                        itemName = selectedDistElements.ElementAt(i).SI_itemName.Substring(0, indexOfCharPrecent);
                    }
                    else
                    {
                        itemName = selectedDistElements.ElementAt(i).SI_itemName;
                    }
                    AddElementToCache(GenericConstants.DIST_TYPE, Serie, itemName, MntTrvSelected, DistSelected, PressSelected, CartSelected);
                }
            }


            for (int i = 0; i < selectedPressElements.Count(); i++)
            {
                string constant = ", (";
                int indexOfCharPrecent = selectedPressElements.ElementAt(i).SI_itemName.IndexOf(constant);
                string itemName = "";
                if (indexOfCharPrecent != -1)
                {
                    itemName = selectedPressElements.ElementAt(i).SI_itemName.Substring(0, indexOfCharPrecent);
                }
                else
                {
                    itemName = selectedPressElements.ElementAt(i).SI_itemName;
                }
                AddElementToCache(GenericConstants.PRES_TYPE, Serie, itemName, MntTrvSelected, DistSelected, PressSelected, CartSelected);
            }

            for (int i = 0; i < selectedCartElements.Count(); i++)
            {
                string constant = ", (";
                int indexOfCharPrecent = selectedCartElements.ElementAt(i).SI_itemName.IndexOf(constant);
                string itemName = "";
                if (indexOfCharPrecent != -1)
                {
                    itemName = selectedCartElements.ElementAt(i).SI_itemName.Substring(0, indexOfCharPrecent);
                }
                else
                {
                    itemName = selectedCartElements.ElementAt(i).SI_itemName;
                }
                AddElementToCache(GenericConstants.CART_TYPE, Serie, itemName, MntTrvSelected, DistSelected, PressSelected, CartSelected);
            }

            // Called once, after every item is cached and before any element is created. The last
            // argument is true in any mode other than DIST_TYPE_STD.
            RemoveUselessDataInVector(MntTrvSelected, DistSelected, PressSelected, CartSelected, DistTypeToUse != GenericConstants.DIST_TYPE_STD);

            double creationProgressCounter = 0;
            // An empty group counts as 1, so the product is never zero and the loops below still
            // run once for it; Dist also counts as 1 outside standard mode. For example, 5 MntTrv,
            // 0 Dist (standard mode), 0 Press and 5 Cart give 5*1*1*5 = 25 combinations, a divider
            // of 4.0, and a progress of 40 after 10 combinations.
            int totalElementToCreate = Math.Max(1, selectedMntTrvElements.Count())
                * (DistTypeToUse == GenericConstants.DIST_TYPE_STD ? Math.Max(1, selectedDistElements.Count()) : 1)
                * Math.Max(1, selectedPressElements.Count())
                * Math.Max(1, selectedCartElements.Count());
            // Percent added per combination; it is multiplied by the running count rather than
            // added up, so the final combination reaches 100.
            double creationProgressDivider = 100.0 / totalElementToCreate;

            // Makes the outer loop run once even when no MntTrv items are checked. Each inner loop
            // declares its own pair of counters, so they reset on every outer pass.
            int mntTrvCounterCreation = 0;

            // Runs once for each item, or once in total when the list is empty. With 0 items, the
            // first pass sets the creation counter to 1, and the next test (1 < 0 or 1 < 1) ends
            // the loop. With 3 items, it runs for indexes 0, 1 and 2.
            for (int mntTrvCounter = 0; mntTrvCounter < selectedMntTrvElements.Count() || mntTrvCounterCreation < 1; mntTrvCounter++)
            {
                mntTrvCounterCreation++;
                // Outside standard mode the first test is always false, so this loop makes exactly
                // one pass, with distCounter 0 unused.
                for (int distCounterCreation = 0, distCounter = 0; ((DistTypeToUse == GenericConstants.DIST_TYPE_STD ? distCounter < selectedDistElements.Count() : false) || distCounterCreation < 1); distCounter++)
                {
                    distCounterCreation++;
                    // Same once-at-least pattern for the Press group.
                    for (int pressCounterCreation = 0, pressCounter = 0; pressCounter < selectedPressElements.Count() || pressCounterCreation < 1; pressCounter++)
                    {
                        pressCounterCreation++;
                        // Same once-at-least pattern for the Cart group; this is the innermost
                        // loop, where each combination is built.
                        for (int cartCounterCreation = 0, cartCounter = 0; cartCounter < selectedCartElements.Count() || cartCounterCreation < 1; cartCounter++)
                        {
                            cartCounterCreation++;
                            // The counter goes up before the stop check, so a combination skipped
                            // by a stop is still counted, although no progress update is made for
                            // it.
                            creationProgressCounter++;
                            if (stopElementsCreationThread == true)
                            {
                                // The break leaves only the Cart loop. The outer loops keep
                                // iterating, but each time they reach this check they break again
                                // straight away, so no further CreateElement call is made after
                                // Stop.
                                break;
                            }
                            string mnttrvElement = "";
                            // A group that is off, or has no checked items, contributes "". The
                            // display name is passed with its suffix, because CreateElement strips
                            // it.
                            if (MntTrvSelected == true && selectedMntTrvElements.Count() > 0)
                            {
                                mnttrvElement = selectedMntTrvElements.ElementAt(mntTrvCounter).SI_itemName;
                            }
                            string distElement = "";
                            if (DistSelected == true && selectedDistElements.Count() > 0 && DistTypeToUse == GenericConstants.DIST_TYPE_STD)
                            {
                                distElement = selectedDistElements.ElementAt(distCounter).SI_itemName;
                            }
                            else if(DistTypeToUse == GenericConstants.DIST_TYPE_SPACE)
                            {
                                distElement = DistSpace;
                            }
                            string pressElement = "";
                            if (PressSelected == true && selectedPressElements.Count() > 0)
                            {
                                pressElement = selectedPressElements.ElementAt(pressCounter).SI_itemName;
                            }
                            string cartElement = "";
                            if (CartSelected == true && selectedCartElements.Count() > 0)
                            {
                                cartElement = selectedCartElements.ElementAt(cartCounter).SI_itemName;
                            }
                            // The translated text is looked up on every combination and compared
                            // with ElementType to choose 3 or 6 as the profile type.
                            int TypeProf = FppTranslator.FppTranslatorMsg.GetValue("MONTANTE_2", "") == ElementType ? 3 : 6;

                            // The log block is built for every combination but added to LogMessage
                            // only when a name comes back.
                            StringBuilder logSBuilder = new StringBuilder();
                            logSBuilder.Append(Environment.NewLine);
                            logSBuilder.Append(mnttrvElement);
                            logSBuilder.Append(Environment.NewLine);
                            logSBuilder.Append(distElement);
                            logSBuilder.Append(Environment.NewLine);
                            logSBuilder.Append(pressElement);
                            logSBuilder.Append(Environment.NewLine);
                            logSBuilder.Append(cartElement);

                            // The last argument is true only in space mode, so the native side
                            // knows the dist argument is the DistSpace text.
                            string creationOutput = CreateElement(TypeProf, FacType, Serie, mnttrvElement, distElement, pressElement, cartElement, MntTrvSelected, DistSelected, PressSelected, CartSelected, DistTypeToUse == GenericConstants.DIST_TYPE_SPACE);
                            // An empty result covers both "Invalid", which CreateElement maps to
                            // "", and a null pointer result.
                            if (creationOutput != null && creationOutput != "")
                            {
                                logSBuilder.Append(Environment.NewLine);
                                logSBuilder.Append(creationOutput + "  <--------");
                                LogMessage += logSBuilder;
                                // Created items start checked, so they are preselected when the
                                // review list shows them.
                                GeneratedElementsList.Add(new SelectableItemClass(true, creationOutput));
                            }
                            
                            // Example: with 25 combinations, the 10th sets (int)(4.0 * 10) = 40.
                            CreationProgress = (int)(creationProgressDivider * creationProgressCounter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the end of a run. It releases the native vectors and detaches the handlers. It
        /// then takes either the normal path (publish results, move to step 5) or the stop path
        /// (re-enable controls, reset progress, stay on step 4). On both paths it then parses the
        /// four unused-element reports and refreshes the command states.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // The handlers are removed here, so the next Next click can attach them once again
            // without duplicates.
            DeleteVectors();
            worker.DoWork -= worker_DoWork;
            worker.RunWorkerCompleted -= worker_RunWorkerCompleted;

            // Normal path: the buttons are re-enabled, and moving to step 5 leaves Finish as the
            // only navigation command.
            if (stopElementsCreationThread == false)
            {
                NextEnabled = true;
                PrevEnabled = true;
                CancelEnabled = true;
                FinishEnabled = true;
                // A new collection is assigned through the setter, which also recomputes
                // thereAreVisibleElem: true when no element was created.
                ComposedElementsList = new ObservableCollection<SelectableItemClass>(GeneratedElementsList);

                CurrentStep++;
            }
            else
            {
                NextEnabled = true;
                PrevEnabled = true;
                CancelEnabled = true;
                FinishEnabled = true;
                // Stop path: the flags are reset so that Next on step 4 can start a fresh run, and
                // the progress bar goes back to 0.
                stopElementsCreationThread = false;
                elementsCreationThreadStarted = false;
                CreationProgress = 0;
            }

            // The four reports are read on both paths and appended in MntTrv, Dist, Press, Cart
            // order into the list cleared by _NextCommand. In the MntTrv report, "X;Y;7|" gives
            // one record with fields X, Y and 7, and the empty piece after the final '|' is
            // dropped.
            IntPtr data1 = GetMntTrvUnusedElem();
            string incompleteData1 = Marshal.PtrToStringAnsi(data1);
            Marshal.FreeHGlobal(data1);
            if (incompleteData1 == "Invalid")
                incompleteData1 = "";

            string[] incompleteProfilesFragmentData1 = incompleteData1.Split('|');
            foreach (string incompleteProfilesFragmentRecord1 in incompleteProfilesFragmentData1.Where(xst => !string.IsNullOrEmpty(xst)).ToArray())
            {
                string[] incompleteProfilesFragmentRecordAttribute1 = incompleteProfilesFragmentRecord1.Split(';');
                // Empty fields are removed before indexing, so "X;;Y;7" becomes X, Y, 7. Each
                // record needs at least three non-empty fields, because index 2 is read directly.
                incompleteProfilesFragmentRecordAttribute1 = incompleteProfilesFragmentRecordAttribute1.Where(xel => !string.IsNullOrEmpty(xel)).ToArray();
                ProfileIncompleteItemClass tmpPic = new ProfileIncompleteItemClass();
                string missingFragmentDataTxt = "";
                int missingFragmentData = 0;
                // A code that is not an integer becomes -2 and then goes through the same
                // comparisons as any parsed code.
                if (!Int32.TryParse(incompleteProfilesFragmentRecordAttribute1[2], out missingFragmentData))
                {
                    missingFragmentData = -2;
                }
                // Maps the code to a translated label. A code that matches none of the MISSING_CMP
                // constants leaves the label empty.
                if (missingFragmentData == GenericConstants.MISSING_CMP_NOPOINTS)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("TUTTI_3", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_MNTTRV)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_MONTANTE_TRAVERSO", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_DIST)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_DISTANZIALE", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_PRESS)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_PRESSORE", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_CART)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_CARTELLINA", "");
                }
                // The first two fields and the label make up the list entry;
                // SelectedMissingPointsElementsItem later builds a DXF path from the entry's
                // profileCode.
                tmpPic.SetProfileIncomplete(incompleteProfilesFragmentRecordAttribute1[0], incompleteProfilesFragmentRecordAttribute1[1], missingFragmentDataTxt);
                MissingPointsElementsList.Add(tmpPic);
            }
            // The Dist report, parsed with the same record, field and code rules as the MntTrv
            // one.
            IntPtr data2 = GetDistUnusedElem();
            string incompleteData2 = Marshal.PtrToStringAnsi(data2);
            Marshal.FreeHGlobal(data2);
            if (incompleteData2 == "Invalid")
                incompleteData2 = "";
            string[] incompleteProfilesFragmentData2 = incompleteData2.Split('|');
            foreach (string incompleteProfilesFragmentRecord2 in incompleteProfilesFragmentData2.Where(xst => !string.IsNullOrEmpty(xst)).ToArray())
            {
                string[] incompleteProfilesFragmentRecordAttribute2 = incompleteProfilesFragmentRecord2.Split(';');
                incompleteProfilesFragmentRecordAttribute2 = incompleteProfilesFragmentRecordAttribute2.Where(xel => !string.IsNullOrEmpty(xel)).ToArray();
                ProfileIncompleteItemClass tmpPic = new ProfileIncompleteItemClass();
                string missingFragmentDataTxt = "";
                int missingFragmentData = 0;
                if (!Int32.TryParse(incompleteProfilesFragmentRecordAttribute2[2], out missingFragmentData))
                {
                    missingFragmentData = -2;
                }
                if (missingFragmentData == GenericConstants.MISSING_CMP_NOPOINTS)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("TUTTI_3", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_MNTTRV)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_MONTANTE_TRAVERSO", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_DIST)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_DISTANZIALE", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_PRESS)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_PRESSORE", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_CART)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_CARTELLINA", "");
                }
                tmpPic.SetProfileIncomplete(incompleteProfilesFragmentRecordAttribute2[0], incompleteProfilesFragmentRecordAttribute2[1], missingFragmentDataTxt);
                MissingPointsElementsList.Add(tmpPic);
            }
            // The Press report, parsed with the same record, field and code rules.
            IntPtr data3 = GetPressUnusedElem();
            string incompleteData3 = Marshal.PtrToStringAnsi(data3);
            Marshal.FreeHGlobal(data3);
            if (incompleteData3 == "Invalid")
                incompleteData3 = "";
            string[] incompleteProfilesFragmentData3 = incompleteData3.Split('|');
            foreach (string incompleteProfilesFragmentRecord3 in incompleteProfilesFragmentData3.Where(xst => !string.IsNullOrEmpty(xst)).ToArray())
            {
                string[] incompleteProfilesFragmentRecordAttribute3 = incompleteProfilesFragmentRecord3.Split(';');
                incompleteProfilesFragmentRecordAttribute3 = incompleteProfilesFragmentRecordAttribute3.Where(xel => !string.IsNullOrEmpty(xel)).ToArray();
                ProfileIncompleteItemClass tmpPic = new ProfileIncompleteItemClass();
                string missingFragmentDataTxt = "";
                int missingFragmentData = 0;
                if (!Int32.TryParse(incompleteProfilesFragmentRecordAttribute3[2], out missingFragmentData))
                {
                    missingFragmentData = -2;
                }
                if (missingFragmentData == GenericConstants.MISSING_CMP_NOPOINTS)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("TUTTI_3", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_MNTTRV)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_MONTANTE_TRAVERSO", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_DIST)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_DISTANZIALE", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_PRESS)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_PRESSORE", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_CART)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_CARTELLINA", "");
                }
                tmpPic.SetProfileIncomplete(incompleteProfilesFragmentRecordAttribute3[0], incompleteProfilesFragmentRecordAttribute3[1], missingFragmentDataTxt);
                MissingPointsElementsList.Add(tmpPic);
            }

            // The Cart report, parsed with the same record, field and code rules.
            IntPtr data4 = GetCartUnusedElem();
            string incompleteData4 = Marshal.PtrToStringAnsi(data4);
            Marshal.FreeHGlobal(data4);
            if (incompleteData4 == "Invalid")
                incompleteData4 = "";
            string[] incompleteProfilesFragmentData4 = incompleteData4.Split('|');
            foreach (string incompleteProfilesFragmentRecord4 in incompleteProfilesFragmentData4.Where(xst => !string.IsNullOrEmpty(xst)).ToArray())
            {
                string[] incompleteProfilesFragmentRecordAttribute4 = incompleteProfilesFragmentRecord4.Split(';');
                incompleteProfilesFragmentRecordAttribute4 = incompleteProfilesFragmentRecordAttribute4.Where(xel => !string.IsNullOrEmpty(xel)).ToArray();
                ProfileIncompleteItemClass tmpPic = new ProfileIncompleteItemClass();
                string missingFragmentDataTxt = "";
                int missingFragmentData = 0;
                if (!Int32.TryParse(incompleteProfilesFragmentRecordAttribute4[2], out missingFragmentData))
                {
                    missingFragmentData = -2;
                }
                if (missingFragmentData == GenericConstants.MISSING_CMP_NOPOINTS)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("TUTTI_3", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_MNTTRV)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_MONTANTE_TRAVERSO", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_DIST)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_DISTANZIALE", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_PRESS)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_PRESSORE", "");
                }
                else if (missingFragmentData == GenericConstants.MISSING_CMP_CART)
                {
                    missingFragmentDataTxt = FppTranslatorMsg.GetValue("PUNTO_AGGANCIO_CARTELLINA", "");
                }
                tmpPic.SetProfileIncomplete(incompleteProfilesFragmentRecordAttribute4[0], incompleteProfilesFragmentRecordAttribute4[1], missingFragmentDataTxt);
                MissingPointsElementsList.Add(tmpPic);
            }
            // The button flags and step changed without the commands noticing, so each one is told
            // to query its can-execute method again.
            CmdNext.RaiseCanExecuteChanged();
            CmdFinish.RaiseCanExecuteChanged();
            CmdPrev.RaiseCanExecuteChanged();
            CmdCancel.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Blanks the shared result preview by drawing a DxfDocument that has had no file read into
        /// it, then assigns the new gDocument through the property so the view redraws.
        /// </summary>
        private void ClearPreviewTile()
        {
            BrareRel.DxfDocument tmpDxfDocument = new BrareRel.DxfDocument();

            gDocument tmpGdocumentElement = new gDocument();
            tmpDxfDocument.EL.MoveToOrigin(true, 0);
            tmpDxfDocument.EL.DrawWpf(ref tmpGdocumentElement, 1, false);
            gDocumentElementComposedElement = tmpGdocumentElement;
        }

        #region CmdSelectAllMntTrvElements

        /// <summary>
        /// Select-all is available only when the MntTrv list has items. The same rule holds for
        /// every select and deselect command below.
        /// </summary>
        public bool _Can_SelectAllMntTrvCommand()
        { 
            if(MntTrvList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks every MntTrv item; the worker reads SI_selected when it takes its copy of the
        /// selection.
        /// </summary>
        public void _SelectAllMntTrvCommand()
        {
            foreach (SelectableItemClass item in MntTrvList)
            {
                item.SI_selected = true;
            }
        }

        #endregion CmdSelectAllMntTrvElements

        #region CmdDeselectAllMntTrvElements

        public bool _Can_DeselectAllMntTrvCommand()
        {
            if (MntTrvList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unchecks every MntTrv item, so a run made now caches no items from this group.
        /// </summary>
        public void _DeselectAllMntTrvCommand()
        {
            foreach (SelectableItemClass item in MntTrvList)
            {
                item.SI_selected = false;
            }
        }

        #endregion CmdDeselectAllMntTrvElements

        #region CmdSelectAllDistElements

        /// <summary>
        /// Available only when DistList has items.
        /// </summary>
        public bool _Can_SelectAllDistCommand()
        {
            if (DistList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks every Dist item; these items are used only in standard Dist mode.
        /// </summary>
        public void _SelectAllDistCommand()
        {
            foreach (SelectableItemClass item in DistList)
            {
                item.SI_selected = true;
            }
        }
        #endregion CmdSelectAllDistElements

        #region CmdDeselectAllDistElements

        public bool _Can_DeselectAllDistCommand()
        {
            if (DistList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unchecks every Dist item.
        /// </summary>
        public void _DeselectAllDistCommand()
        {
            foreach (SelectableItemClass item in DistList)
            {
                item.SI_selected = false;
            }
        }

        #endregion CmdDeselectAllDistElements

        #region CmdSelectAllPressElements

        public bool _Can_SelectAllPressCommand()
        {
            if (PressList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks every Press item.
        /// </summary>
        public void _SelectAllPressCommand()
        {
            foreach (SelectableItemClass item in PressList)
            {
                item.SI_selected = true;
            }
        }

        #endregion CmdSelectAllPressElements

        #region CmdDeselectAllPressElements

        public bool _Can_DeselectAllPressCommand()
        {
            if (PressList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unchecks every Press item.
        /// </summary>
        public void _DeselectAllPressCommand()
        {
            foreach (SelectableItemClass item in PressList)
            {
                item.SI_selected = false;
            }
        }

        #endregion CmdDeselectAllPressElements

        #region CmdSelectAllCartElements

        public bool _Can_SelectAllCartCommand()
        {
            if (CartList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks every Cart item.
        /// </summary>
        public void _SelectAllCartCommand()
        {
            foreach (SelectableItemClass item in CartList)
            {
                item.SI_selected = true;
            }
        }

        #endregion CmdSelectAllCartElements

        #region CmdDeselectAllCartElements

        public bool _Can_DeselectAllCartCommand()
        {
            if (CartList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unchecks every Cart item.
        /// </summary>
        public void _DeselectAllCartCommand()
        {
            foreach (SelectableItemClass item in CartList)
            {
                item.SI_selected = false;
            }
        }

        #endregion CmdDeselectAllCartElements

        #region CmdStopElementsCreation

        /// <summary>
        /// Stop is enabled while a run is marked as started.
        /// </summary>
        public bool _Can_StopElementsCreationCommand()
        {
            return elementsCreationThreadStarted;
        }

        public void _StopElementsCreationCommand()
        {

            // Only raises the flag. The worker sees it at its next innermost iteration, so a
            // createElement call already in progress still completes, and the completed handler
            // then takes the stop path.
            stopElementsCreationThread = true;
        }

        #endregion CmdStopElementsCreation

        #region CmdDeleteSelectedElements
        /// <summary>
        /// Delete is enabled only when at least one created element is checked.
        /// </summary>
        public bool _Can_DeleteSelectedPressCommand()
        {
            if (ComposedElementsList.Count > 0)
            {
                if (ComposedElementsList.Where(x => x.SI_selected == true).Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Iterates over a copy made by ToList, so removing items from ComposedElementsList inside
        /// the loop does not break the enumeration. For each checked item it deletes the .DXF file,
        /// removes the item from the list, and deletes the matching .ADD file if one exists. An
        /// item whose .DXF file does not exist is left in the list, and its .ADD file is left too.
        /// </summary>
        public void _DeleteSelectedPressCommand()
        {
            foreach (SelectableItemClass item in ComposedElementsList.ToList())
            {
                if (item.SI_selected == true)
                {
                    string filePathToDel = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + item.SI_itemName + ".DXF";
                    string fileAddPathToDel = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + item.SI_itemName + ".ADD";
                    try
                    {
                        if (System.IO.File.Exists(filePathToDel))
                        {
                            System.IO.File.Delete(filePathToDel);
                            // Removal comes after the delete succeeds, so an item whose file could
                            // not be deleted stays in the list.
                            ComposedElementsList.Remove(item);

                            if (System.IO.File.Exists(fileAddPathToDel))
                            {
                                System.IO.File.Delete(fileAddPathToDel);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged with both paths, and the loop carries on with
                        // the remaining items.
                        FppLogManager.LogManager.WriteLogException("NorreRex - FppCompAuto - DeleteFile EXCEPTION - " + ex.Message + " - filePathToDel: " + filePathToDel + " - fileAddPathToDel: " + fileAddPathToDel);
                    }
                }
            }
        }

        #endregion CmdDeleteSelectedElements

        #region Missing & created elements preview swap

        #region MissingPointsElementsList
        private ObservableCollection<ProfileIncompleteItemClass> _MissingPointsElementsList;
        /// <summary>
        /// Entries parsed from the native unused-element reports. _NextCommand empties it before a
        /// run, and the completed handler refills it.
        /// </summary>
        public ObservableCollection<ProfileIncompleteItemClass> MissingPointsElementsList
        {
            get { return _MissingPointsElementsList; }
            set
            {
                _MissingPointsElementsList = value;
                RaisePropertyChanged("MissingPointsElementsList");
            }
        }
        #endregion MissingPointsElementsList

        #region ComposedElementsList
        private ObservableCollection<SelectableItemClass> _ComposedElementsList;
        /// <summary>
        /// The setter also updates thereAreVisibleElem, which is true exactly when the new list is
        /// empty. The value must be non-null, since Count() is called on it.
        /// </summary>
        public ObservableCollection<SelectableItemClass> ComposedElementsList
        {
            get { return _ComposedElementsList; }
            set
            {
                _ComposedElementsList = value;
                thereAreVisibleElem = _ComposedElementsList.Count() > 0 ? false : true;
                RaisePropertyChanged("ComposedElementsList");
            }
        }

        private gDocument _gDocumentElementComposedElement;
        /// <summary>
        /// Preview tile shared by the created-elements list and the missing-points list; both
        /// selection setters and ClearPreviewTile write to it.
        /// </summary>
        public gDocument gDocumentElementComposedElement
        {
            get { return _gDocumentElementComposedElement; }
            set
            {
                _gDocumentElementComposedElement = value;
                RaisePropertyChanged("gDocumentElementComposedElement");
            }

        }

        #endregion ComposedElementsList

        #region missingPointsElements_Visibility
        private bool _missingPointsElements_Visibility;
        /// <summary>
        /// Chooses which result list the view shows. The two show commands below each set one value
        /// and are enabled only when the other value is current.
        /// </summary>
        public bool missingPointsElements_Visibility
        {
            get { return _missingPointsElements_Visibility; }
            set
            {
                _missingPointsElements_Visibility = value;
                RaisePropertyChanged("missingPointsElements_Visibility");
            }
        }
        #endregion missingPointsElements_Visibility

        #region thereAreVisibleElem
        private bool _thereAreVisibleElem;
        /// <summary>
        /// True when ComposedElementsList is empty; it is set only by that list's setter.
        /// </summary>
        public bool thereAreVisibleElem
        {
            get { return _thereAreVisibleElem; }
            set
            {
                _thereAreVisibleElem = value;
                RaisePropertyChanged("thereAreVisibleElem");
            }
        }
        #endregion thereAreVisibleElem

        #region SelectedComposedElementsItem
        private SelectableItemClass _SelectedComposedElementsItem;
        /// <summary>
        /// Loads and renders the chosen created element into the shared preview, using the same
        /// path rules as the source-list selections. A null value is stored and then ignored, so
        /// clearing the selection leaves the current preview in place.
        /// </summary>
        public SelectableItemClass SelectedComposedElementsItem
        {
            get { return _SelectedComposedElementsItem; }
            set
            {
                _SelectedComposedElementsItem = value;
                if (value == null)
                    return;
                string constant = ", (";
                int indexOfCharPrecent = value.SI_itemName.IndexOf(constant);
                string itemName = "";
                string pathFullName = "";
                if (indexOfCharPrecent != -1)
                {
                    itemName = value.SI_itemName.Substring(0, indexOfCharPrecent);
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + itemName + ".dxf";
                }
                else
                {
                    pathFullName = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + value.SI_itemName + ".dxf";
                }

                BrareRel.DxfDocument tmpDxfDocument = new BrareRel.DxfDocument();

                tmpDxfDocument.ReadDXFProfile(pathFullName, false, "", "", false, false, false, false);

                gDocument tmpGdocumentElement = new gDocument();
                tmpDxfDocument.EL.MoveToOrigin(true, 0);
                tmpDxfDocument.EL.DrawWpf(ref tmpGdocumentElement, 1, false);
                gDocumentElementComposedElement = tmpGdocumentElement;
                RaisePropertyChanged("SelectedComposedElementsItem");
            }
        }
        #endregion SelectedComposedElementsItem

        #region CmdMissingContactElementsShow
        /// <summary>
        /// Enabled only while the created-elements view is shown.
        /// </summary>
        public bool _Can_MissingContactElementsShowCommand()
        {
            if (missingPointsElements_Visibility == true)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Switches to the missing-points list and blanks the shared preview, so a drawing from the
        /// other list is not left on screen.
        /// </summary>
        public void _MissingContactElementsShowCommand()
        {
            missingPointsElements_Visibility = true;
            ClearPreviewTile();
            RaisePropertyChanged("SelectedComposedElementsItem");
        }

        #endregion CmdMissingContactElementsShow

        #region CmdCretedElementsShow
        /// <summary>
        /// Enabled only while the missing-points view is shown.
        /// </summary>
        public bool _Can_CreatedElementsShowCommand()
        {
            if (missingPointsElements_Visibility == false)

            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Switches back to the created-elements list and blanks the shared preview.
        /// </summary>
        public void _CreatedElementsShowCommand()
        {
            missingPointsElements_Visibility = false;
            ClearPreviewTile();
            RaisePropertyChanged("SelectedComposedElementsItem");
        }
        #endregion CmdCretedElementsShow

        #region missingComposedElementList_SelectionChanged
        private ProfileIncompleteItemClass _SelectedMissingPointsElementsItem;
        /// <summary>
        /// Renders the profile of the selected missing-points entry into the shared preview. The
        /// path is dxfPath + Serie + separator + profileCode + ".dxf", with no suffix stripping. A
        /// null value is stored and then ignored.
        /// </summary>
        public ProfileIncompleteItemClass SelectedMissingPointsElementsItem
        {
            get { return _SelectedMissingPointsElementsItem; }
            set
            {
                _SelectedMissingPointsElementsItem = value;
                if (value == null)
                    return;
                string filePathToDel = dxfPath + Serie + System.IO.Path.DirectorySeparatorChar + _SelectedMissingPointsElementsItem.profileCode + ".dxf";

                BrareRel.DxfDocument tmpDxfDocument = new BrareRel.DxfDocument();

                tmpDxfDocument.ReadDXFProfile(filePathToDel, false, "", "", false, false, false, false);

                gDocument tmpGdocumentElement = new gDocument();
                tmpDxfDocument.EL.MoveToOrigin(true, 0);
                tmpDxfDocument.EL.DrawWpf(ref tmpGdocumentElement, 1, false);
                gDocumentElementComposedElement = tmpGdocumentElement;
                RaisePropertyChanged("SelectedComposedElementsItem");
            }
        }
        #endregion missingComposedElementList_SelectionChanged

        #endregion Missing & created elements preview swap

        #endregion
    }
}
