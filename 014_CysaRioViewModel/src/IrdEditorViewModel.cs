/*
 * Drives an editor for a custom four-vertex shape: _CurrentIrd holds one angle value and one edge
 * state per vertex, and each edit rebuilds CustomIrdList with a single preview from
 * BOIrd.GetIrdCD. Four edge commands toggle an edge through DrawIrdByEdge, which also forces and
 * locks the two angles touching that edge. Four swap commands copy a selection index into an angle
 * through DrawIrdByAngle. SelectedAnglesCB and IsEnabledAngles are changed in place alongside the
 * model, so bound controls follow those changes. Saving passes Orientation and the shape to BOIrd
 * and closes MainWindow, which has to be assigned before the save or cancel command runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using CysaRio.ViewModel;
using CysaRio.BO;
using GalaSoft.MvvmLight;
using CysaRio.Model;
using GalaSoft.MvvmLight.Command;
using Geometry.UI.gmUI;
using System.Windows.Threading;
using System.IO;

using System.Net.NetworkInformation;



using System.Resources;
using System.Windows;
using Geometry.UI.gmUI;
using CysaRio.BO;
using CysaRio.Model;
using CysaRio.ViewModel;
using BrareRel;
using FppLogManager;
using FppTranslator;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Forms;



namespace CysaRio.ViewModel
{
    public class IrdEditorViewModel : ViewModelBase
    {

        private BOIrd _BoIrd;
        /// <summary>
        /// Every per-vertex array is sized from this, but DrawIrdByEdge hard-codes the wrap-around
        /// indices 0 and 3, so it relies on the value being 4.
        /// </summary>
        static short VERTEX_NUMBER = 4;
        /// <summary>
        /// Set from IsVisibilePS to the WPF Visibility names "Visible" or "Collapsed".
        /// </summary>
        private string _VisibilityPanSelIrd;
        private Ird _CurrentIrd;
        /// <summary>
        /// One flag per angle; false locks an angle that DrawIrdByEdge has forced because an
        /// adjacent edge is in state 0.
        /// </summary>
        private bool[] _IsEnabledAngles;
        /// <summary>
        /// One selection index per vertex; the stored angle value is index + 1, so index 0 maps to
        /// angle 1 and index 2 to angle 3.
        /// </summary>
        private int[] _SelectedAnglesCB;
        private string _SelectedIrdFilePath;
        private GeometryVisualizer _SelectedIrd;
        private ICommand _CmdSaveExit;
        private ICommand _CmdExit;
        private ICommand _Cancel_Add_Edge0;
        private ICommand _Cancel_Add_Edge1;
        private ICommand _Cancel_Add_Edge2;
        private ICommand _Cancel_Add_Edge3;
        private ICommand _CmdSwap0;
        private ICommand _CmdSwap1;
        private ICommand _CmdSwap2;
        private ICommand _CmdSwap3;
        private Boolean _IsVisibilePS = true;

        public IrdEditorViewModel()
        {
            FppLogManager.LogManager.InitLog("IrdEditorViewModel");
            // Builds the default shape and preview, so CurrentIrd and CustomIrdList are set as
            // soon as the object exists.
            InitializeIrd();
        }

        public string VisibilityPanSelIrd
        {
            get
            {
                return _VisibilityPanSelIrd;
            }
            set
            {
                if (_VisibilityPanSelIrd != value)
                {
                    _VisibilityPanSelIrd = value;
                    this.RaisePropertyChanged("VisibilityPanSelIrd");
                }
            }
        }

        public Boolean IsVisibilePS
        {
            get
            {
                return _IsVisibilePS;
            }
            set
            {
                if (_IsVisibilePS != value)
                {
                    _IsVisibilePS = value;
                    // The VisibilityPanSelIrd setter raises its own notification when the name
                    // changes, and the line after this block raises it once more.
                    if (_IsVisibilePS)
                    {
                        VisibilityPanSelIrd = "Visible";
                    }
                    else
                    {
                        VisibilityPanSelIrd = "Collapsed";
                    }
                    this.RaisePropertyChanged("VisibilityPanSelIrd");
                }
            }
        }

        /// <summary>
        /// Passed unchanged to BOIrd.SaveCustomIrd; this class never sets it, so it stays 0 unless
        /// a caller assigns it.
        /// </summary>
        public int Orientation
        {
            get;
            set;
        }

        /// <summary>
        /// Closed by both the save and cancel commands.
        /// </summary>
        public Window MainWindow
        {
            get;
            set;
        }

        public Ird CurrentIrd { get { return _CurrentIrd; } set { if (_CurrentIrd != value) { _CurrentIrd = value; RaisePropertyChanged("CurrentIrd"); } } }

        public bool[] IsEnabledAngles { get { return _IsEnabledAngles; } set { if (_IsEnabledAngles != value) { _IsEnabledAngles = value; RaisePropertyChanged("IsEnabledAngles"); } } }

        public int[] SelectedAnglesCB { get { return _SelectedAnglesCB; } set { if (_SelectedAnglesCB != value) { _SelectedAnglesCB = value; RaisePropertyChanged("SelectedAnglesCB"); } _SelectedAnglesCB = value; } }

        public string SelectedIrdFilePath
        {
            get
            {
                return _SelectedIrdFilePath;
            }
            set
            {
                if (_SelectedIrdFilePath != value)
                {
                    _SelectedIrdFilePath = value;
                    RaisePropertyChanged("SelectedIrdFilePath");
                    // A new path replaces the preview with the shape BOIrd builds from that path;
                    // CurrentIrd is not changed, so saving still writes the edited shape.
                    CustomIrdList.Clear();
                    CustomIrdList.Add(_BoIrd.GetIrdCD(_SelectedIrdFilePath));
                }
            }
        }

        public GeometryVisualizer SelectedIrd { get { return _SelectedIrd; } set { if (_SelectedIrd != value) { _SelectedIrd = value; RaisePropertyChanged("SelectedIrd"); } } }

        /// <summary>
        /// After each rebuild in this class it holds exactly one preview, because the rebuilding
        /// code clears the list and re-adds rather than updating in place.
        /// </summary>
        public ObservableCollection<GeometryVisualizer> CustomIrdList { get; set; }



        #region Command SaveExit
        public ICommand CmdSaveExit
        {
            get
            {
                if (_CmdSaveExit == null)
                {
                    // Created on first access and cached, so every binding gets the same instance;
                    // every command below follows the same pattern.
                    _CmdSaveExit = new RelayCommand<IrdEditorViewModel>(SaveExitExecute, CanSaveExit);
                }
                return _CmdSaveExit;
            }
        }

        private void SaveExitExecute(IrdEditorViewModel obj)
        {
            try
            {
                // Close comes after the save, so if the save throws, the window stays open once
                // the error has been shown and logged.
                _BoIrd.SaveCustomIrd(Orientation, _CurrentIrd);
                MainWindow.Close();
            }
            catch (System.IO.FileFormatException fe)
            {
                // A file-format failure is shown and logged without the save-error prefix that any
                // other exception gets in the next handler.
                System.Windows.Forms.MessageBox.Show(fe.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                FppLogManager.LogManager.WriteLogException(fe.Message + "\n" + fe.ToString());

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                FppLogManager.LogManager.WriteLogException("Save Custom IRD file error: ->" + ex.Message + "\n" + ex.ToString());

            }
        }

        private bool CanSaveExit(IrdEditorViewModel arg)
        {
            return true;
        }
        #endregion

        #region  Command Cancel

        public ICommand CmdExit
        {
            get
            {
                if (_CmdExit == null)
                {
                    _CmdExit = new RelayCommand<IrdEditorViewModel>(CancelExecute, CanCancel);
                }
                return _CmdExit;
            }
        }

        private Boolean CanCancel(IrdEditorViewModel arg)
        {
            return true;
        }

        private void CancelExecute(IrdEditorViewModel obj)
        {
            // Closes without saving, so edits to CurrentIrd are discarded along with the window.
            MainWindow.Close();
        }

        #endregion
        public ICommand Cancel_Add_Edge0
        {
            get
            {
                if (_Cancel_Add_Edge0 == null)
                {
                    _Cancel_Add_Edge0 = new RelayCommand<IrdEditorViewModel>(CancelAddEdgeExecute0, CanCancelAddEdgeExecute0);
                }
                return _Cancel_Add_Edge0;
            }
        }

        private Boolean CanCancelAddEdgeExecute0(object param)
        {
            return true;
        }

        private void CancelAddEdgeExecute0(object param)
        {
            // Each of the four edge commands toggles the edge with its own index through
            // DrawIrdByEdge.
            DrawIrdByEdge(0);
        }

        public ICommand Cancel_Add_Edge1
        {
            get
            {
                if (_Cancel_Add_Edge1 == null)
                {
                    _Cancel_Add_Edge1 = new RelayCommand<IrdEditorViewModel>(CancelAddEdgeExecute1, CanCancelAddEdgeExecute1);
                }
                return _Cancel_Add_Edge1;
            }
        }

        private Boolean CanCancelAddEdgeExecute1(object param)
        {
            return true;
        }

        private void CancelAddEdgeExecute1(object param)
        {
            DrawIrdByEdge(1);
        }
        public ICommand Cancel_Add_Edge2
        {
            get
            {
                if (_Cancel_Add_Edge2 == null)
                {
                    _Cancel_Add_Edge2 = new RelayCommand<IrdEditorViewModel>(CancelAddEdgeExecute2, CanCancelAddEdgeExecute2);
                }
                return _Cancel_Add_Edge2;
            }
        }

        private Boolean CanCancelAddEdgeExecute2(object param)
        {
            return true;
        }

        private void CancelAddEdgeExecute2(object param)
        {
            DrawIrdByEdge(2);
        }
        public ICommand Cancel_Add_Edge3
        {
            get
            {
                if (_Cancel_Add_Edge3 == null)
                {
                    _Cancel_Add_Edge3 = new RelayCommand<IrdEditorViewModel>(CancelAddEdgeExecute3, CanCancelAddEdgeExecute3);
                }
                return _Cancel_Add_Edge3;
            }
        }

        private Boolean CanCancelAddEdgeExecute3(object param)
        {
            return true;
        }

        private void CancelAddEdgeExecute3(object param)
        {
            DrawIrdByEdge(3);
        }
        public ICommand CmdSwap0
        {
            get
            {
                if (_CmdSwap0 == null)
                {
                    _CmdSwap0 = new RelayCommand<IrdEditorViewModel>(CmdSwap0Execute, CanCmdSwap0Execute);
                }
                return _CmdSwap0;
            }
        }

        private Boolean CanCmdSwap0Execute(object param)
        {
            return true;
        }

        private void CmdSwap0Execute(object param)
        {
            // Each swap command applies the current selection index for its vertex to the angle
            // with the same index.
            DrawIrdByAngle(0);
        }
        public ICommand CmdSwap1
        {
            get
            {
                if (_CmdSwap1 == null)
                {
                    _CmdSwap1 = new RelayCommand<IrdEditorViewModel>(CmdSwap1Execute, CanCmdSwap1Execute);
                }
                return _CmdSwap1;
            }
        }

        private Boolean CanCmdSwap1Execute(object param)
        {
            return true;
        }

        private void CmdSwap1Execute(object param)
        {
            DrawIrdByAngle(1);
        }

        public ICommand CmdSwap2
        {
            get
            {
                if (_CmdSwap2 == null)
                {
                    _CmdSwap2 = new RelayCommand<IrdEditorViewModel>(CmdSwap2Execute, CanCmdSwap2Execute);
                }
                return _CmdSwap2;
            }
        }

        private Boolean CanCmdSwap2Execute(object param)
        {
            return true;
        }

        private void CmdSwap2Execute(object param)
        {
            DrawIrdByAngle(2);
        }

        public ICommand CmdSwap3
        {
            get
            {
                if (_CmdSwap3 == null)
                {
                    _CmdSwap3 = new RelayCommand<IrdEditorViewModel>(CmdSwap3Execute, CanCmdSwap3Execute);
                }
                return _CmdSwap3;
            }
        }

        private Boolean CanCmdSwap3Execute(object param)
        {
            return true;
        }

        private void CmdSwap3Execute(object param)
        {
            DrawIrdByAngle(3);
        }

        public void InitializeIrd()
        {
            // Replaces the business object, the preview list and the shape outright, so calling it
            // again resets the editor to its defaults.
            _BoIrd = new BOIrd();
            CustomIrdList = new ObservableCollection<GeometryVisualizer>();
            _CurrentIrd = new Ird();
            _CurrentIrd.FileName = "TMP-CUSTOM-IRD.IRD";
            _CurrentIrd.Angles = new int[VERTEX_NUMBER];
            _CurrentIrd.Edges = new int[VERTEX_NUMBER];
            _SelectedAnglesCB = new int[VERTEX_NUMBER];
            _IsEnabledAngles = new bool[VERTEX_NUMBER];
            // Defaults: every angle value 1 (selection index 0), every edge in state 1 and every
            // angle enabled.
            for (int i = 0; i < VERTEX_NUMBER; i++)
            {
                _CurrentIrd.Angles[i] = 1;
                _SelectedAnglesCB[i] = 0;
                _CurrentIrd.Edges[i] = 1;
                _IsEnabledAngles[i] = true;
            }
            CustomIrdList.Add(_BoIrd.GetIrdCD(_CurrentIrd));
            // CustomIrdList was replaced by assignment and its auto-property raises nothing, and
            // the other two fields were written directly, so all three notifications are raised
            // here.
            RaisePropertyChanged("CustomIrdList");
            RaisePropertyChanged("CurrentIrd");
            RaisePropertyChanged("SelectedAnglesCB");
        }

        private void DrawIrdByAngle(int currentIndexAngle)
        {
            // A selection index of 2, for example, stores angle 3. Only the preview is refreshed;
            // no property change is raised for CurrentIrd.
            _CurrentIrd.Angles[currentIndexAngle] = _SelectedAnglesCB[currentIndexAngle] + 1;
            CustomIrdList.Clear();
            CustomIrdList.Add(_BoIrd.GetIrdCD(_CurrentIrd));
        }

        private void DrawIrdByEdge(int currentIndexEdge)
        {
            // Edge states toggle between 1 and 0: the value is incremented and wrapped at 2, so
            // the default 1 becomes 0 on the first press and 0 returns to 1.
            int currentState = _CurrentIrd.Edges[currentIndexEdge];
            currentState++;
            if (currentState == 2)
            {
                currentState = 0;
            }
            // before and next are the neighbouring edges, wrapping around the ring (edge 0 sees 3
            // and 1, edge 3 sees 2 and 0). l1Before and l1Current are the two angle slots touching
            // this edge, Angles[i-1] and Angles[i], with edge 0 using slots 3 and 0.
            int beforeIndexEdge = currentIndexEdge - 1;
            int nextIndexEdge = currentIndexEdge + 1;
            int l1BeforeIndexEdge = currentIndexEdge - 1;
            int l1CurrentIndexEdge = currentIndexEdge;
            if (currentIndexEdge == 0)
            {
                beforeIndexEdge = 3;
                nextIndexEdge = 1;
                l1CurrentIndexEdge = currentIndexEdge;
                l1BeforeIndexEdge = 3;
            }

            if (currentIndexEdge == 3)
            {
                beforeIndexEdge = 2;
                nextIndexEdge = 0;
            }
            // Setting an edge to 0 forces its two angles to 2 and 3 (selection indices 1 and 2)
            // and locks both. From the defaults, edge 0 sets Angles[3]=2 and Angles[0]=3 and
            // disables angles 3 and 0.
            if (currentState == 0)
            {
                _CurrentIrd.Angles[l1BeforeIndexEdge] = 2;
                _CurrentIrd.Angles[l1CurrentIndexEdge] = 3;
                _SelectedAnglesCB[l1BeforeIndexEdge] = 1;
                _SelectedAnglesCB[l1CurrentIndexEdge] = 2;
                _IsEnabledAngles[l1BeforeIndexEdge] = false;
                _IsEnabledAngles[l1CurrentIndexEdge] = false;
            }
            else if (currentState == 1)
            {
                // Setting an edge back to 1 unlocks both angles but keeps their current values,
                // unless a neighbouring edge is still 0, in which case the shared angle is forced
                // and locked again: 3 on the before side, 2 on the next side.
                _IsEnabledAngles[l1BeforeIndexEdge] = true;
                _IsEnabledAngles[l1CurrentIndexEdge] = true;
                // Example: with edges 0 and 1 at 0, pressing edge 1 again finds Edges[0]==0, sets
                // Angles[0]=3 and locks angle 0, while angle 1 stays enabled.
                if (_CurrentIrd.Edges[beforeIndexEdge] == 0)
                {
                    _CurrentIrd.Angles[l1BeforeIndexEdge] = 3;
                    _SelectedAnglesCB[l1BeforeIndexEdge] = 2;
                    _IsEnabledAngles[l1BeforeIndexEdge] = false;
                    _IsEnabledAngles[l1CurrentIndexEdge] = true;
                }
                if (_CurrentIrd.Edges[nextIndexEdge] == 0)
                {
                    _CurrentIrd.Angles[l1CurrentIndexEdge] = 2;
                    _SelectedAnglesCB[l1CurrentIndexEdge] = 1;
                    _IsEnabledAngles[l1BeforeIndexEdge] = _CurrentIrd.Edges[beforeIndexEdge] != 0;
                    _IsEnabledAngles[l1CurrentIndexEdge] = false;
                }
            }
            // Stored after the neighbour checks, which read only the other edges' states, never
            // this one.
            _CurrentIrd.Edges[currentIndexEdge] = currentState;
            CustomIrdList.Clear();
            CustomIrdList.Add(_BoIrd.GetIrdCD(_CurrentIrd));
            // The arrays were changed in place, so their setters never fired; these notifications
            // make bound controls re-read them.
            RaisePropertyChanged("CurrentIrd");
            RaisePropertyChanged("IsEnabledAngles");
            RaisePropertyChanged("SelectedAnglesCB");
        }
    }
}
