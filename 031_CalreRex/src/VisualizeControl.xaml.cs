/*
 * Loads one job's piece data through VCDataManager into five list pages (unoptimized profiles,
 * glasses, optimized profiles, panels, fittings) and shows the window modally from inside its own
 * constructor. A wait window runs on a separate STA thread during the load. The CloseWaitWindow
 * delegate and the _waitWindowReady event are shared by the two threads so the UI thread can close
 * that wait window. Changing the cut mode, the measure reference or the ignore-label box saves the
 * choice to the config and rebuilds the lists through ReloadData. Window size, state, row heights
 * and column positions are restored on Loaded and saved on Closing.
 */
using FppLogManager;
using FppTranslator;
using BrareRel;
using CalreRex.Model;
using CalreRex.Util;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls;
using WF = System.Windows.Forms;
using DorraLor.Core.FPPro;

namespace CalreRex
{
    public partial class VisualizeControl : Window
    {
        private const string LOG_FILE = "VisualizeControl";
        /// <summary>
        /// Created once in InitializeData. LoadData and ReloadData read its lists and totals, and
        /// ReloadData first pushes the current cut mode and measure reference into it, then
        /// rebuilds its lists.
        /// </summary>
        private VCDataManager _vcdm;

        /// <summary>
        /// Both events are raised by the combo handlers after the new value is saved, and
        /// InitializeData subscribes OnValModify to both, so each change ends in ReloadData.
        /// </summary>
        public event EventHandler ModifiedCutModeEvent; // event declaration
        public event EventHandler ModifiedMeasRefEvent; // event declaration
        /// <summary>
        /// Set from the config in LoadData and from the combo handler, while ReloadData takes the
        /// cut mode and measure reference from vcLSTAitem instead.
        /// </summary>
        public EnumCutMode CurrCutMode { get; set; }
        public EnumMeasureRef CurrMeasRef { get; set; }
        /// <summary>
        /// Kept by LoadData so that ReloadData can pass the job name back to each page.
        /// </summary>
        private string _jobName = string.Empty;
        /// <summary>
        /// Starts as an empty lambda, so calling it before the wait thread has added its close
        /// handler, or in the catch after that thread failed, does nothing instead of throwing on
        /// null.
        /// </summary>
        private event Action CloseWaitWindow = () => { };
        /// <summary>
        /// Starts unsignaled; the wait thread sets it only after adding its close handler to
        /// CloseWaitWindow.
        /// </summary>
        private readonly ManualResetEvent _waitWindowReady = new ManualResetEvent(false);

        /// <summary>
        /// Does not return until the dialog is closed, because InitializeData calls ShowDialog.
        /// Exceptions are logged and not rethrown; only one whose message contains "ReadItemPieces"
        /// also shows a translated message asking to recalculate the job.
        /// </summary>
        public VisualizeControl(string jobName, string titleWnd, string machineWPath, string LabelList = "", string machinePathList = "")
        {
            try
            {
                // Opened first so that failures in the config check or in InitializeComponent are
                // already logged.
                LogManager.InitLog(LOG_FILE);
                Util.VCConfigUtils.CheckCfgFileVersion();
                InitializeComponent();

                // The banner shows only when the AutoFrontRear setting is off and a machine work
                // path was passed; its text is the upper-cased feature name, a colon, then the
                // "not enabled" message.
                if (!DorraLor.Core.FPPro.FPProIni.General.AutoFrontRear && machineWPath.Length > 0) // FPD2296
                {
                    panMsgAutoFrontRear.Visibility = Visibility.Visible;
                    var t = FppTranslatorMsg.GetValue("FRONTE_RETRO_AUTOMATICO", "").ToUpper() + ": " + FppTranslatorMsg.GetValue("FUNZIONE_NON_ABILITATA", "");
                    lblAutoFrontRear.Text = t;
                }
                else
                    panMsgAutoFrontRear.Visibility = Visibility.Collapsed;

                tabitemFittings.Header = FppTranslatorMsg.GetValue("PAGEFITTINGSLIST", "");
                tabitemGlasses.Header = FppTranslatorMsg.GetValue("PAGEGLASSLIST", "");
                tabitemOptProfiles.Header = FppTranslatorMsg.GetValue("PAGEOPTCUTTINGLIST", "");
                tabitemPanels.Header = FppTranslatorMsg.GetValue("PAGEPANNLIST", "");
                tabitemUnoptProfiles.Header = FppTranslatorMsg.GetValue("PAGEUNOPTCUTTINGLIST", "");

                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                lblCutMode.Content = FppTranslatorMsg.GetValue("MODO", "");
                lblMeasRef.Content = FppTranslatorMsg.GetValue("RIFERIMENTO_MISURA", "");
                // Blocks until the window is closed, since the load ends in ShowDialog.
                InitializeData(jobName, titleWnd, machineWPath, LabelList, machinePathList);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("VisualizeControl() -->" + ex.StackTrace);
                if (ex.Message.Contains("ReadItemPieces"))
                {
                    WF.MessageBox.Show(FppTranslatorMsg.GetValue("RICALCOLARE_LA_COMMESSA", "") + " (" + jobName + ")",
                        FppTranslatorMsg.GetValue("VISUALIZZA", ""));
                }
            }
        }

        /// <summary>
        /// Order matters: the wait window comes up, the data manager is built, the pages load, the
        /// wait window closes, the handlers are subscribed, and only then is the dialog shown.
        /// </summary>
        private void InitializeData(string jobName, string titleWnd, string machineWPath, string LabelList = "", string machinePathList = "")
        {
            // Declared outside the try so that the catch can still reach the thread.
            Thread ShowWaitThread = null;

            try
            {
                //Show the wait panel while loading data on the background thread
                ShowWaitThread = new Thread(() => ShowWaitWindow(ref CloseWaitWindow));
                // A WPF window needs an STA thread, and as a background thread it does not keep
                // the process alive.
                ShowWaitThread.SetApartmentState(ApartmentState.STA);
                ShowWaitThread.IsBackground = true;
                ShowWaitThread.Start();
                // Without this wait, CloseWaitWindow at the end of loading could run while the
                // delegate is still empty, and the wait window would stay open.
                _waitWindowReady.WaitOne();

                LogManager.InitLog(LOG_FILE);
                _vcdm = new VCDataManager(jobName, LabelList);
                Title = $"{FppTranslatorMsg.GetValue("COMMESSA", "")} {jobName}";
                LoadData(titleWnd, machineWPath, jobName, machinePathList);
                CloseWaitWindow();
                // Subscribed only after LoadData, so cut mode or measure reference events raised
                // while loading cause no reload.
                ModifiedCutModeEvent += OnValModify;
                ModifiedMeasRefEvent += OnValModify;
                ShowDialog();
            }
            catch (Exception ex)
            {
                // Closes the wait window and stops its thread if still running, then rethrows to
                // the constructor, which logs the failure.
                CloseWaitWindow();
                if (ShowWaitThread != null)
                {
                    if (ShowWaitThread.IsAlive)
                    {
                        ShowWaitThread.Abort();
                    }
                    ShowWaitThread = null;
                }
                LogManager.WriteLogException("InitializeData  -->" + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Runs on the wait thread, so the wait window belongs to that thread's dispatcher. The
        /// close handler is called from the UI thread, which is why it queues Close through
        /// BeginInvoke instead of calling it directly. Dispatcher.Run pumps this thread's messages
        /// so the window is drawn and can receive that call.
        /// </summary>
        private void ShowWaitWindow(ref Action CloseWaitWindow)
        {
            WaitWindow splashScreen = new WaitWindow();
            splashScreen.ShowWait(FppTranslatorMsg.GetValue("CARICAMENTO_DATI_ATTENDERE", ""));
            CloseWaitWindow += delegate ()
            {
                splashScreen.Dispatcher.BeginInvoke(new ThreadStart(splashScreen.Close));
            }; // Set appropriate Action
            // Signalled only after the handler is attached, which is what InitializeData waits
            // for.
            _waitWindowReady.Set();
            System.Windows.Threading.Dispatcher.Run();
        }

        /// <summary>
        /// Each page's ListPieces is cleared before AddRange, so a repeat call replaces the pages'
        /// contents instead of appending to them.
        /// </summary>
        public void LoadData(string titleWnd, string machineWPath, string jobName, string machinePathList)
        {
            try
            {
                _jobName = jobName;
                vcLSTAitem.ListPieces.Clear();
                vcLSTAitem.ListPieces.AddRange(_vcdm.ListPiecesLSTA);
                vcLSTAitem.DictCutMode = _vcdm.DictCutMode;
                vcLSTAitem.DictMeasRef = _vcdm.DictMeasRef;
                vcLSTAitem.HwndTitleMessage = titleWnd;
                vcLSTAitem.MachineWorkPath = machineWPath;
                vcLSTAitem.panbuttsPrint.Visibility = Visibility.Visible;

                List<MachinePaths> vListMP = new List<MachinePaths>();
                // The list is "name|work|ldt|" repeated: the last character is dropped, then the
                // text is split on '|'. For example, "A|wa|la|B|wb|lb|" yields 6 parts and two
                // MachinePaths. A part count that is not a multiple of 3 leaves listMachinePaths
                // unchanged, and an empty string sets it to null.
                if (machinePathList.Length > 0)// FPD2296
                {
                    string[] vSplit = machinePathList.Substring(0, machinePathList.Length - 1).Split('|');

                    if (vSplit.Length % 3 == 0)
                    {
                        for (int i = 0; i < vSplit.Length; i += 3)
                        {
                            vListMP.Add(new MachinePaths(vSplit[i], vSplit[i + 1], vSplit[i + 2]));
                        }
                        vcLSTAitem.listMachinePaths = vListMP;
                    }
                }
                else
                {
                    vcLSTAitem.listMachinePaths = null;
                }
                // The page gets the data manager before its LoadData runs.
                vcLSTAitem.DataManager = _vcdm;
                vcLSTAitem.LoadData("PAGEUNOPTCUTTINGLIST", jobName, _vcdm.TotalsLST);
                // The splitter is hidden and the options tab spans all 3 columns.
                vcLSTAitem.splitterRow2.Visibility = Visibility.Collapsed;
                Grid.SetColumnSpan(vcLSTAitem.tabOptions, 3);

                // Both combos are bound to the same dictionaries that the unoptimized page got.
                cmboxCutMode.ItemsSource = vcLSTAitem.DictCutMode;
                cmboxMeasRef.ItemsSource = vcLSTAitem.DictMeasRef;
                int currCutModeId = Util.VCConfigUtils.GetCutMode("PAGEUNOPTCUTTINGLIST", "PAGEOPTIONS");
                CurrCutMode = (EnumCutMode)currCutModeId;
                int currMeasRefId = Util.VCConfigUtils.GetMeasureRef("PAGEUNOPTCUTTINGLIST", "PAGEOPTIONS");
                CurrMeasRef = (EnumMeasureRef)currMeasRefId;
                vcGLSitem.ListPieces.Clear();
                vcGLSitem.ListPieces.AddRange(_vcdm.ListPiecesGLS);
                // A page with no pieces has its tab hidden and its LoadData is never called;
                // otherwise it gets the title and work path, then loads with its own page key and
                // totals.
                if (vcGLSitem.ListPieces.Count < 1)
                    tabitemGlasses.Visibility = Visibility.Collapsed;
                else
                {
                    vcGLSitem.HwndTitleMessage = titleWnd;
                    vcGLSitem.MachineWorkPath = machineWPath;
                    vcGLSitem.LoadData("PAGEGLASSLIST", jobName, _vcdm.TotalsGLS);
                }

                vcOPTAitem.ListPieces.Clear();
                vcOPTAitem.ListPieces.AddRange(_vcdm.ListPiecesOPTA);
                if (vcOPTAitem.ListPieces.Count < 1)
                    tabitemOptProfiles.Visibility = Visibility.Collapsed;
                else
                {
                    vcOPTAitem.ListBars.Clear();
                    // Only the optimized page also gets bar data, and its 3D work tab is hidden
                    // after loading.
                    vcOPTAitem.ListBars.AddRange(_vcdm.ListBarsData);
                    vcOPTAitem.HwndTitleMessage = titleWnd;
                    vcOPTAitem.MachineWorkPath = machineWPath;
                    vcOPTAitem.LoadData("PAGEOPTCUTTINGLIST", jobName, _vcdm.TotalsOPT);
                    vcOPTAitem.tab_3d_Lavorazioni.Visibility = Visibility.Collapsed;
                }

                vcPANitem.ListPieces.Clear();
                vcPANitem.ListPieces.AddRange(_vcdm.ListPiecesPAN);
                if (vcPANitem.ListPieces.Count < 1)
                    tabitemPanels.Visibility = Visibility.Collapsed;
                else
                {
                    vcPANitem.HwndTitleMessage = titleWnd;
                    vcPANitem.MachineWorkPath = machineWPath;
                    vcPANitem.LoadData("PAGEPANNLIST", jobName, _vcdm.TotalsPAN);
                }
                vcFITitem.ListPieces.Clear();
                vcFITitem.ListPieces.AddRange(_vcdm.ListPiecesFIT);
                if (vcFITitem.ListPieces.Count < 1)
                    tabitemFittings.Visibility = Visibility.Collapsed;
                else
                {
                    vcFITitem.HwndTitleMessage = titleWnd;
                    vcFITitem.MachineWorkPath = machineWPath;
                    vcFITitem.DataManager = _vcdm;
                    // Fittings load with null totals and need the data manager set beforehand.
                    vcFITitem.LoadData("PAGEFITTINGSLIST", jobName, null);
                }
                // The saved choice to ignore the item label merges the rows of every page.
                if (Util.VCConfigUtils.GetIgnoreItemLabel("PAGEUNOPTCUTTINGLIST", "PAGEOPTIONS"))
                    chboxIgnoreItem.IsChecked = true;
            }
            catch (Exception ex)
            {
                // Logged, then rethrown to InitializeData's catch, which closes the wait window.
                LogManager.WriteLogException("LoadData  -->" + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Refreshes the unoptimized, glass, panel and fitting pages; the optimized page keeps what
        /// LoadData gave it. Tab visibility is not recomputed, and pages are reloaded even when
        /// empty. ignoreLabel is true only from the checkbox Checked handler; reloads from
        /// OnValModify pass false.
        /// </summary>
        public void ReloadData(bool ignoreLabel = false)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The data manager must hold the new settings before InitDataLists rebuilds the
                // lists.
                _vcdm.currCutMode = vcLSTAitem.CurrCutMode;
                _vcdm.currMeasRef = vcLSTAitem.CurrMeasRef;
                _vcdm.InitDataLists(ignoreLabel);

                vcLSTAitem.ListPieces.Clear();
                vcLSTAitem.ListPieces.AddRange(_vcdm.ListPiecesLSTA);
                vcLSTAitem.DictCutMode = _vcdm.DictCutMode;
                vcLSTAitem.DictMeasRef = _vcdm.DictMeasRef;
                vcLSTAitem.LoadData("PAGEUNOPTCUTTINGLIST", _jobName, _vcdm.TotalsLST);
                int currCutModeId = Util.VCConfigUtils.GetCutMode("PAGEUNOPTCUTTINGLIST", "PAGEOPTIONS");
                // The combo selection is set from the saved config, not from the event that
                // started the reload.
                cmboxCutMode.SelectedValue = (EnumCutMode)currCutModeId;
                int currMeasRefId = Util.VCConfigUtils.GetMeasureRef("PAGEUNOPTCUTTINGLIST", "PAGEOPTIONS");
                cmboxMeasRef.SelectedValue = (EnumMeasureRef)currMeasRefId;

                vcGLSitem.ListPieces.Clear();
                vcGLSitem.ListPieces.AddRange(_vcdm.ListPiecesGLS);
                vcGLSitem.LoadData("PAGEGLASSLIST", _jobName, _vcdm.TotalsGLS);

                vcPANitem.ListPieces.Clear();
                vcPANitem.ListPieces.AddRange(_vcdm.ListPiecesPAN);
                vcPANitem.LoadData("PAGEPANNLIST", _jobName, _vcdm.TotalsPAN);

                vcFITitem.ListPieces.Clear();
                vcFITitem.ListPieces.AddRange(_vcdm.ListPiecesFIT);
                vcFITitem.LoadData("PAGEFITTINGSLIST", _jobName, null);

                Mouse.OverrideCursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("reloadData  -->" + ex.StackTrace);
                throw;
            }
        }

        void OnValModify(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// The setting is saved before reloading, so LoadData on a later open checks the box again.
        /// </summary>
        private void chboxIgnoreItem_Checked(object sender, RoutedEventArgs e)
        {
            Util.VCConfigUtils.SetIgnoreItemLabel("PAGEUNOPTCUTTINGLIST", "PAGEOPTIONS", true);
            ReloadData(true);
        }

        private void chboxIgnoreItem_Unchecked(object sender, RoutedEventArgs e)
        {
            Util.VCConfigUtils.SetIgnoreItemLabel("PAGEUNOPTCUTTINGLIST", "PAGEOPTIONS", false);
            ReloadData();
        }

        /// <summary>
        /// Saves the value, then raises ModifiedCutModeEvent, which reaches ReloadData through
        /// OnValModify; exceptions are logged and rethrown.
        /// </summary>
        private void cmboxCutMode_SelectedValueChanged(object sender, C1.WPF.PropertyChangedEventArgs<object> e)
        {
            try
            {
                CurrCutMode = (EnumCutMode)e.NewValue;
                Util.VCConfigUtils.SetCutMode("PAGEUNOPTCUTTINGLIST", "PAGEOPTIONS", (int)CurrCutMode);
                ModifiedCutModeEvent?.Invoke(this, new System.EventArgs());
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("cmboxCutMode_SelectedValueChanged - " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Same order as the cut mode handler: the value is saved, then ModifiedMeasRefEvent starts
        /// the reload.
        /// </summary>
        private void cmboxMeasRef_SelectedValueChanged(object sender, C1.WPF.PropertyChangedEventArgs<object> e)
        {
            try
            {
                CurrMeasRef = (EnumMeasureRef)e.NewValue;
                Util.VCConfigUtils.SetMeasureRef("PAGEUNOPTCUTTINGLIST", "PAGEOPTIONS", (int)CurrMeasRef);
                ModifiedMeasRefEvent?.Invoke(this, new System.EventArgs());
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("cmboxMeasRef_SelectedValueChanged - " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// The layout is reapplied on each selection of the glass, panel or fitting tab. Glass and
        /// panel pages get a zero-width 3D tab, a hidden splitter and options spanning 3 columns.
        /// Fittings get a root spanning 3 rows, a zero-height third row and a hidden second row.
        /// The profile tabs are already laid out in LoadData.
        /// </summary>
        private void tabPages_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.tabitemUnoptProfiles.IsSelected)
            { }
            else if (this.tabitemOptProfiles.IsSelected)
            { }
            else if (this.tabitemGlasses.IsSelected)
            {
                Grid.SetColumnSpan(vcGLSitem.tabOptions, 3);
                vcGLSitem.tab_3d_Lavorazioni.Width = 0;
                vcGLSitem.splitterRow2.Visibility = Visibility.Collapsed;
            }
            else if (this.tabitemPanels.IsSelected)
            {
                Grid.SetColumnSpan(vcPANitem.tabOptions, 3);
                vcPANitem.tab_3d_Lavorazioni.Width = 0;
                vcPANitem.splitterRow2.Visibility = Visibility.Collapsed;
            }
            else if (this.tabitemFittings.IsSelected)
            {
                Grid.SetRowSpan(vcFITitem.RowRoot0, 3);
                vcFITitem.RowRoot2.Height = 0;
                vcFITitem.RowRoot1.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Column positions are saved for all five pages. A row height is saved only when the page
        /// has a nonzero ActualHeight, so a page never laid out does not store 0. Convert.ToInt32
        /// rounds to even, so 312.5 is saved as "312" and 313.5 as "314".
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                vcLSTAitem.SaveColumnsPosition();
                vcGLSitem.SaveColumnsPosition();
                vcOPTAitem.SaveColumnsPosition();
                vcPANitem.SaveColumnsPosition();
                vcFITitem.SaveColumnsPosition();
                if (vcLSTAitem.ActualHeight > 0)
                    Util.VCConfigUtils.SetRowLSTHeight(Convert.ToInt32(vcLSTAitem.GridRoot.RowDefinitions[0].ActualHeight).ToString());
                if (vcGLSitem.ActualHeight > 0)
                    Util.VCConfigUtils.SetRowGLSHeight(Convert.ToInt32(vcGLSitem.GridRoot.RowDefinitions[0].ActualHeight).ToString());
                if (vcPANitem.ActualHeight > 0)
                    Util.VCConfigUtils.SetRowPANHeight(Convert.ToInt32(vcPANitem.GridRoot.RowDefinitions[0].ActualHeight).ToString());
                Util.VCConfigUtils.SetWindowState(this.WindowState.ToString());
                Util.VCConfigUtils.SetWindowWidth(Convert.ToInt32(this.Width).ToString());
                Util.VCConfigUtils.SetWindowHeight(Convert.ToInt32(this.Height).ToString());
            }
            catch (Exception ex)
            {
                // Settings after the failing step are not saved and the close goes on; the finally
                // still frees NcListManager.
                LogManager.WriteLogException("Window_Closing  -->" + ex.StackTrace);
                return;
            }
            finally
            {
                NcListManager.Free();
            }
        }

        /// <summary>
        /// Restores the saved state, size and row heights; any failure maximizes the window, while
        /// steps already applied stay in effect.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.WindowState = Util.VCConfigUtils.GetWindowState();
                this.Width = Util.VCConfigUtils.GetWindowWidth();
                this.Height = Util.VCConfigUtils.GetWindowHeight();
                // Brings the dialog to the front after it is resized.
                this.Activate();
                vcLSTAitem.GridRoot.RowDefinitions[0].Height = new GridLength(Util.VCConfigUtils.GetRowLSTHeight());
                vcGLSitem.GridRoot.RowDefinitions[0].Height = new GridLength(Util.VCConfigUtils.GetRowGLSHeight());
                vcPANitem.GridRoot.RowDefinitions[0].Height = new GridLength(Util.VCConfigUtils.GetRowPANHeight());
            }
            catch (Exception ex)
            {
                this.WindowState = WindowState.Maximized;
                LogManager.WriteLogException("Window_Loaded  -->" + ex.StackTrace);
            }
        }
    }
}
