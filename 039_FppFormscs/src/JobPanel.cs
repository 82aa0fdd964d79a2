/*
 * Hosts a job panel that a native host window embeds as a COM ActiveX control. The panel holds a
 * list view beside a property grid that can show StrProps records. Most of its public methods open
 * a dialog or report window from a separate library and then return. The COM host reaches these
 * methods through ICSSExplorerInterface. The CallAdd methods fill four string lists, which
 * CallFppCompAuto later passes to its dialog in one call. Registry settings for icon sizes are
 * read once, through RegMan, when the panel is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Reflection;
using System.Xml.Serialization;

namespace FppForms_cs
{
	/// <summary>
	/// Holds the values for one structure and its job so that a PropertyGrid can show them.
	/// Category and Description feed the grid's grouping and help text.
	/// </summary>
	public class StrProps
	{
		string _sJobName;
		int _nStrNum;
		bool _bOrdinata;
		bool _bOptimized;
		int _iStr;
		string _sLabel;
		string _sDescr;
		string _sNote;
		double _dWidth;
		double _dHeight;

		/// <summary>
		/// The four job-level properties are marked ReadOnly, so the grid shows them but does not
		/// let the user edit them; the setters stay public for code.
		/// </summary>
		[Category("Commessa")]
		[Description("Nome della commessa")]
		[ReadOnly (true)]
		public string Nome
		{
			get { return _sJobName; }
			set { _sJobName = value; }
		}
		[Category("Commessa")]
		[Description("Numero di strutture")]
		[ReadOnly (true)]
		public int Strutture
		{
			get { return _nStrNum; }
			set { _nStrNum = value; }
		}
		[Category("Commessa")]
		[Description("Indica se la commessa è ordinata")]
		[ReadOnly (true)]
		public bool Ordinata
		{
			get { return _bOrdinata; }
			set { _bOrdinata = value; }
		}
		[Category("Commessa")]
		[Description("Indica se la commessa è ottimizzata")]
		[ReadOnly (true)]
		public bool Ottimizzata
		{
			get { return _bOptimized; }
			set { _bOptimized = value; }
		}
		/// <summary>
		/// The properties from here down have no ReadOnly attribute, so the grid lets the user edit
		/// them in place.
		/// </summary>
		[Category("Generale")]
		[Description("Indice progressivo della struttura")]
		public int Indice
		{
			get { return _iStr; }
			set { _iStr = value; }
		}
		[Category ("Generale")]
		[Description ("Etichetta della struttura")]
		public string Etichetta
		{
			get { return _sLabel; }
			set { _sLabel = value; }
		}
		[Category("Generale")]
		[Description("Descrizione della struttura")]
		public string Descrizione
		{
			get { return _sDescr; }
			set { _sDescr = value; }
		}
		[Category("Generale")]
		[Description("Note")]
		public string Note
		{
			get { return _sNote; }
			set { _sNote = value; }
		}
		[Category("Progettazione")]
		[Description("Larghezza del riquadro")]
		public double Larghezza
		{
			get { return _dWidth; }
			set { _dWidth = value; }
		}
		[Category("Progettazione")]
		[Description("Altezza del riquadro")]
		public double Altezza
		{
			get { return _dHeight; }
			set { _dHeight = value;}
		}
	}

	/// <summary>
	/// ClassInterfaceType.None means COM clients see only the ICSSExplorerInterface members. The
	/// ProgId is the name a COM host uses to create this control.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("FppForms_cs.DlgJobPanel")]
	public class DlgJobPanel : System.Windows.Forms.UserControl, ICSSExplorerInterface, IDisposable
	{
		/// <summary>
		/// The host's window handle, stored by setParentWnd.
		/// </summary>
		IntPtr m_hWndParent;
		RegMan m_RM;
		static uint WM_JOBP_EDITSTR = 1054;
		List<Image> m_AJobImages = new List<Image>();
		List<StrProps> m_AJobStrProps = new List<StrProps>();
		// for automatic computation
		List<string> m_MntTrvList = new List<string>();
		List<string> m_DistList = new List<string>();
		List<string> m_PressList = new List<string>();
		List<string> m_CartList = new List<string>();

		/// <summary>
		/// ’erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.PropertyGrid propertyGridStr;
		private System.Windows.Forms.ListView listView1;

		public DlgJobPanel()
		{
			// m_RM has to exist before CreateMyListView runs, because that method reads the icon
			// sizes through it.
			m_RM = new RegMan("JobPanel");
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// This must come after InitializeComponent, because listView1 is created there.
			CreateMyListView();
		}

		public void Dispose_Before()
		{
			// Closes the registry key opened by the constructor; Dispose calls this on every path.
			m_RM.Dispose();
		}
		private void CreateMyListView()
		{
			this.SuspendLayout();
			
			// Read returns null when the value is missing, and Convert.ToInt32(null) gives 0. So 0
			// is out of range and 240 is used; a stored 48 is kept. A non-numeric stored string
			// makes Convert throw, and that exception leaves the constructor.
			int iLargeIconDim = Convert.ToInt32(m_RM.Read("LargeIconDim", false));
			if (iLargeIconDim < 32 || iLargeIconDim > 255)
				iLargeIconDim = 240;

			// Same pattern with a range of 16 to 64 and a fallback of 32, so a stored 100 becomes
			// 32.
			int iSmallIconDim = Convert.ToInt32(m_RM.Read("SmallIconDim", false));
			if (iSmallIconDim < 16 || iSmallIconDim > 64)
				iSmallIconDim = 32;

			// New image lists take the sizes chosen above; 32-bit depth keeps icon alpha.
			listView1.LargeImageList = new ImageList();
			listView1.SmallImageList = new ImageList();

			listView1.LargeImageList.ImageSize = new System.Drawing.Size(iLargeIconDim, iLargeIconDim);
			listView1.SmallImageList.ImageSize = new System.Drawing.Size(iSmallIconDim, iSmallIconDim);

			listView1.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
			listView1.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;

			// Add the columns.
			listView1.Columns.Add ("Item", 250, HorizontalAlignment.Left);
			listView1.Columns.Add ("Index", 60, HorizontalAlignment.Right);
			listView1.Columns.Add ("Label", 60, HorizontalAlignment.Left);
			listView1.Columns.Add ("Computed", 60, HorizontalAlignment.Center);
			listView1.Columns.Add ("Description", 350, HorizontalAlignment.Left);

			this.ResumeLayout();
		}

		public void setParentWnd(IntPtr hWnd)
		{
			m_hWndParent = hWnd;
		}

		public void onSize(uint nType, int cx, int cy)
		{
		}

		/// <summary>
		/// Called during COM registration with a key path that starts with the HKEY_CLASSES_ROOT
		/// hive name. The prefix is removed so the path can be opened relative to
		/// Registry.ClassesRoot.
		/// </summary>
		[ComRegisterFunction()]
		public static void RegisterClass(string i_Key)
		{
			StringBuilder sb = new StringBuilder(i_Key);
			sb.Replace(@"HKEY_CLASSES_ROOT\", "");
			Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);
			// And create/modify a subkey
			k.CreateSubKey("Control").Close();
			Microsoft.Win32.RegistryKey ck = k.OpenSubKey("InprocServer32", true);
			// CodeBase tells COM where to load this assembly from when it is not in the global
			// assembly cache.
			ck.SetValue("CodeBase", Assembly.GetExecutingAssembly().CodeBase);
			ck.Close();
			k.Close();
		}
		[ComUnregisterFunction()]
		public static void UnregisterClass(string i_Key)
		{
			// Called during COM unregistration with the same kind of key path as RegisterClass.
			StringBuilder sb = new StringBuilder(i_Key);
			sb.Replace(@"HKEY_CLASSES_ROOT\", "");

			Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);
			rk.DeleteSubKey("Control", false);
			Microsoft.Win32.RegistryKey k = rk.OpenSubKey("InprocServer32", true);
			k.DeleteSubKey("CodeBase", false);
			rk.Close();
		}

		/// <summary>
		/// Empties the images, the list view and its image lists, and the stored structure records.
		/// The automatic computation lists are not touched.
		/// </summary>
		public void Clear()
		{
			m_AJobImages.Clear();
			listView1.Items.Clear();
			listView1.LargeImageList.Images.Clear();
			listView1.SmallImageList.Images.Clear();
			m_AJobStrProps.Clear();
		}

		public void CallFpReport(string sJobName, DorraLor.FpReport.Utilities.FpReportParamObject fpo = null, string LabelList = "")
		{
			try
			{
				// The LabelList text "CallFpReportJxStatica" acts as a mode switch only when no
				// parameter object is given; the same text is still passed on as LabelList.
				if (fpo == null && LabelList.Equals("CallFpReportJxStatica"))
				{
					fpo = new DorraLor.FpReport.Utilities.FpReportParamObject();
					fpo.fpReportMode = DorraLor.FpReport.Utilities.FpReportParamObject.FpReportMode.jxStatica;
				}
				DorraLor.FpReport.CurrentJob.JobName = sJobName;
				// The job name is set in the report library's shared CurrentJob just before this
				// call. Any exception from either step is swallowed, so the caller gets no sign of
				// failure.
				new DorraLor.FpReport.Excute().ShowFpReport(sJobName, fpo, LabelList);
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}

		public void CallFpReportTT(string sJobName, DorraLor.FpReport.Utilities.FpReportParamObject fpo = null, string XMLPath = "", string FilenameUw = "", string FilenameUwm = "", string FilenameUcw = "", bool bPrintSummary = true)
		{
			try
			{
				// The fpo argument is always replaced here, so whatever the caller passes has no
				// effect.
				fpo = new DorraLor.FpReport.Utilities.FpReportParamObject();
				fpo.fpReportMode = DorraLor.FpReport.Utilities.FpReportParamObject.FpReportMode.TTreport;

                // bPrintSummary false gives Profiles and true gives ProfilesSummary. COM callers
                // going through the interface get that declaration's default of false.
                if (bPrintSummary == false)
					fpo.TrasmittanzaType = DorraLor.FpReport.Utilities.FpReportParamObject.TTType.Profiles;
				if (bPrintSummary == true)
					fpo.TrasmittanzaType = DorraLor.FpReport.Utilities.FpReportParamObject.TTType.ProfilesSummary;

				fpo.filesTT = new DorraLor.FpReport.Utilities.FpReportTTFileParam(XMLPath, FilenameUw, FilenameUwm, FilenameUcw);

				// Both branches above set one of these two values, so every call that gets this
				// far shows the report.
				if (fpo.TrasmittanzaType == DorraLor.FpReport.Utilities.FpReportParamObject.TTType.Profiles || 
                    fpo.TrasmittanzaType == DorraLor.FpReport.Utilities.FpReportParamObject.TTType.ProfilesSummary)
				{
					DorraLor.FpReport.CurrentJob.JobName = sJobName;
					new DorraLor.FpReport.Excute().ShowFpReport(sJobName, fpo, "");
					this.ResumeLayout();
				}

			}
			catch (Exception exp)
			{
				// The error is logged and then thrown again as a new Exception that carries only
				// the message text, prefixed with this method's name.
				FppLogManager.LogManager.WriteLogException("DlgJobPanel - CallFpReportTT " + exp.Message);
				throw new Exception("DlgJobPanel - CallFpReportTT " + exp.Message);

			}
		}

		public void CallFppVisualize(string sJobName, string titleWnd, string machineWPath, string LabelList = "", string machinePathList = "")
		{
			try
			{
				DorraLor.FpReport.CurrentJob.JobName = sJobName;

				// Only constructing the control is needed here; nothing else is done with it after
				// creation.
				CalreRex.VisualizeControl fppVist = new CalreRex.VisualizeControl(sJobName, titleWnd, machineWPath, LabelList, machinePathList);

				this.ResumeLayout();
			}
			catch (Exception)
			{
				// A bare throw keeps the original exception and its stack for the COM caller.
				throw;
			}
		}

		public string CallFppCallWS(string sJobName, string labels, FppCallWS.FppWSType wsType)
		{
			// Stays empty if the web service call throws, so an empty string is what failure looks
			// like to the caller.
			string retXMLInfo = string.Empty;
			try
			{
				retXMLInfo = new FppCallWS.FppCallWS(wsType).UseWSCall_Anfit(sJobName, labels);
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
			return retXMLInfo;
		}

		public void CallFppDocCE(string sJobName, string labels)
		{
			try
			{

				JaldaZa.View.MainWindow MainWindow =
							new JaldaZa.View.MainWindow(sJobName, labels);
				MainWindow.ShowDialog();
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A file load/save dialog. The three ref values are written only after the dialog closes
		/// normally; if something throws first, they keep what the caller passed in.
		/// </summary>
		public void CallFppLoadSave(string PathFilesToView, string ExtensionFilesToView, bool IsSaveDialog, bool LoadCancelOnly_ForLoadSaveFunct,
			ref string FileName, ref string FilePath, ref int retDialogValue, string FileNameIn)
		{
			try
			{

				NorreRex.View.FppLoadSave.MainLoadSave MainLoadSave =
							new NorreRex.View.FppLoadSave.MainLoadSave(PathFilesToView, ExtensionFilesToView, IsSaveDialog, LoadCancelOnly_ForLoadSaveFunct, FileNameIn);
				MainLoadSave.ShowDialog();
				retDialogValue = MainLoadSave.m_retDialogValue;
				FileName = MainLoadSave.m_fileName;
				FilePath = MainLoadSave.m_filePath;
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}
		public void CallFpContactGP()
		{
			try
			{
				FppArchivi.View.PelmeDex.PelmeDexMain ContGPMw = new FppArchivi.View.PelmeDex.PelmeDexMain();
				ContGPMw.ShowDialog();
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}

		public void CallFppStartup(string rootPath)
		{
			try
			{
				NorreRex.View.TornevioStartup.TornevioSplash fppStartup =
					new NorreRex.View.TornevioStartup.TornevioSplash(rootPath);
				fppStartup.ShowDialog();
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}

		public void CallFppNodManagement(string nodPath, string dxfpath)
		{
			try
			{
				NorreRex.View.TornevioNodViewer.MainNodViewer fppNodMgmt =
					new NorreRex.View.TornevioNodViewer.MainNodViewer(nodPath, dxfpath);
				fppNodMgmt.ShowDialog();
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}

		public void CallFpBIM(string wndTitle)
		{
			try
			{
				// This is the WPF file dialog, whose ShowDialog returns a nullable bool.
				var dialog = new Microsoft.Win32.OpenFileDialog();
				dialog.DefaultExt = ".ifc"; // Default file extension
				dialog.Filter = "IFC Files|*.ifc";

				var result = dialog.ShowDialog();
				// Comparing with true treats both false and null (cancel or no result) as no file
				// chosen, and then no window opens.
				if (result == true)
				{
					FpBIM.View.MainWindow MainWindow =
							new FpBIM.View.MainWindow(dialog.FileName, wndTitle);
					MainWindow.ShowDialog();
					this.ResumeLayout();
				}
			}
			catch (Exception)
			{
			}
		}

		public void CallFpExportBIM()
		{
			try
			{
				FpBIM.IfcExportUI.IfcExportDlg IfcExportMainWindow =
							new FpBIM.IfcExportUI.IfcExportDlg();
				IfcExportMainWindow.ShowDialog();
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}

		public void CallFppFacXMLInfo(string FacXmlPath, string fileNames, string itemIndexs, string fileoutdxf, string dxfDir, string fitPicsDir,
									double dxfViewsScaleFactor, double dxfProfileScaleFactor, double dxfLegendScaleFactor, int dxfViewsType,
									string dxfCanvas, string dxfFontsSize, string prefixies, int UIDShowType,
									double dxfLateralTopRightDXFScaleFactor, double dxfLateralBottomLeftDXFScaleFactor, double dxfLateralDistDXFScaleFactor,
									double dxfMainMntTrvDXFScaleFactor, double dxfMainDistDXFScaleFactor, int dxfLateralVSpaceBtwElem, string dxfLegendDXFAndTileScaleFactor, string legendFontsSize,
									int gasketHeight, double dxfGasketMainMntTrvScaleFactor, double dxfGasketMainMntTrvRightScaleFactor, bool showDxfGasketOnMainView, bool showGasketOnRightMainView, int shiftLeftGasketOnMainView)
		{
			try
			{
				NorreRex.View.FacXmlToDxf.FacXmlToDxf fppFacXMLInfo =
					new NorreRex.View.FacXmlToDxf.FacXmlToDxf();
				// Forwards every argument in the same order, adding two fixed values. Many
				// parameters share a type, so a wrong order would still compile.
				fppFacXMLInfo.FacXmlToDxfInit(FacXmlPath, fileNames, itemIndexs, -1, fileoutdxf, dxfDir, fitPicsDir,
				dxfViewsScaleFactor, dxfProfileScaleFactor, dxfLegendScaleFactor, dxfViewsType,
				dxfCanvas, dxfFontsSize, prefixies, UIDShowType,
				dxfLateralTopRightDXFScaleFactor, dxfLateralBottomLeftDXFScaleFactor, dxfLateralDistDXFScaleFactor,
				dxfMainMntTrvDXFScaleFactor, dxfMainDistDXFScaleFactor, dxfLateralVSpaceBtwElem, dxfLegendDXFAndTileScaleFactor, legendFontsSize,
				gasketHeight, dxfGasketMainMntTrvScaleFactor, dxfGasketMainMntTrvRightScaleFactor, showDxfGasketOnMainView, showGasketOnRightMainView, shiftLeftGasketOnMainView, true);

				fppFacXMLInfo.ShowDialog();

				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}
		public void CallFpWorkShop(string sJobName, DorraLor.FpReport.Utilities.FpReportParamObject fpo = null, string LabelList = "")
		{
			try
			{
				DorraLor.FpReport.CurrentJob.JobName = sJobName;
				DorraLor.FpReport.Excute exc = new DorraLor.FpReport.Excute();
				// The fpo argument is ignored; a fresh object in workShop mode is used each time.
				DorraLor.FpReport.Utilities.FpReportParamObject parObj = new DorraLor.FpReport.Utilities.FpReportParamObject();
				parObj.fpReportMode = DorraLor.FpReport.Utilities.FpReportParamObject.FpReportMode.workShop;
				exc.ShowFpReport(sJobName, parObj, LabelList);
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}
        
		// for automatic computation
		public void CallAddMntTrv(string tmpString)
		{
			m_MntTrvList.Add(tmpString);
		}

		// for automatic computation
		public void CallAddDist(string tmpString)
		{
			m_DistList.Add(tmpString);
		}

		// for automatic computation
		public void CallAddPress(string tmpString)
		{
			m_PressList.Add(tmpString);
		}

		// for automatic computation
		public void CallAddCart(string tmpString)
		{
			m_CartList.Add(tmpString);
		}

		/// <summary>
		/// Passes the four lists filled through CallAddMntTrv, CallAddDist, CallAddPress and
		/// CallAddCart, so those calls must come first. Entries from earlier rounds are still in
		/// the lists.
		/// </summary>
		public void CallFppCompAuto(string dxfPath, string Serie, string FacType, string ElementType)
		{
			try
			{
				NorreRex.View.FppCompAuto.MainCompAuto MainCompAutoMW =
							new NorreRex.View.FppCompAuto.MainCompAuto(dxfPath, Serie, FacType, ElementType, m_MntTrvList, m_DistList, m_PressList, m_CartList);
				MainCompAutoMW.ShowDialog();
				this.ResumeLayout();
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Kept so the COM interface layout stays complete; both order methods do nothing.
        /// </summary>
        public void CallFppOrdineCliente(short pSSTab = 0, short pOperation = 2, string Comm = "", short pOrd = 0)
        {
			// deprecated
        }

		public void CallFppOrdineClienteNuovo(short pOperation = 0)
		{
			// deprecated
        }

		protected override void Dispose(bool disposing)
		{
			// Runs first on every Dispose call, whatever the value of disposing, so the registry
			// key is closed before the child components are released.
			Dispose_Before();
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The list view is added first, so it is docked last and fills whatever space the
		/// right-docked splitter and property grid leave.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.propertyGridStr = new System.Windows.Forms.PropertyGrid();
			this.listView1 = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter1.Location = new System.Drawing.Point(298, 0);
			this.splitter1.MinExtra = 0;
			this.splitter1.MinSize = 3;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 583);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// propertyGridStr
			// 
			this.propertyGridStr.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.propertyGridStr.Dock = System.Windows.Forms.DockStyle.Right;
			this.propertyGridStr.Location = new System.Drawing.Point(301, 0);
			this.propertyGridStr.MaximumSize = new System.Drawing.Size(450, 0);
			this.propertyGridStr.MinimumSize = new System.Drawing.Size(150, 0);
			this.propertyGridStr.Name = "propertyGridStr";
			this.propertyGridStr.Size = new System.Drawing.Size(350, 583);
			this.propertyGridStr.TabIndex = 1;
			// 
			// listView1
			// 
			this.listView1.AllowColumnReorder = true;
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listView1.CheckBoxes = true;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.LabelEdit = true;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(298, 583);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 3;
			this.listView1.UseCompatibleStateImageBehavior = false;
			// 
			// DlgJobPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.propertyGridStr);
			this.Name = "DlgJobPanel";
			this.Size = new System.Drawing.Size(651, 583);
			this.ResumeLayout(false);
		}
    }

	/// <summary>
	/// A dual interface lets COM hosts call these members both through IDispatch and through the
	/// vtable. The method order here therefore defines the vtable layout.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICSSExplorerInterface
	{
		void setParentWnd(IntPtr hWnd);
		void onSize(uint nType, int cx, int cy);
		void CallFpReport(string sJobName, DorraLor.FpReport.Utilities.FpReportParamObject fpo = null, string LabelList = "");
		/// <summary>
		/// Its bPrintSummary default is false, unlike the class method's default of true. Callers
		/// through this interface get false when they omit it.
		/// </summary>
		void CallFpReportTT(string sJobName, DorraLor.FpReport.Utilities.FpReportParamObject fpo = null, string XMLPath = "", string FilenameUw = "", 
			string FilenameUwm = "", string FilenameUcw = "", bool bPrintSummary = false);
		void CallFppVisualize(string sJobName, string titleWnd, string machineWPath, string LabelList = "", string machinePathList = "");
		string CallFppCallWS(string sJobName, string labels, FppCallWS.FppWSType wsType);
		void CallFppLoadSave(string PathFilesToView, string ExtensionFilesToView, bool IsSaveDialog, bool LoadCancelOnly_ForLoadSaveFunct, 
			ref string FileName, ref string FilePath, ref int retDialogValue, string FileNameIn);
		
		void CallFpContactGP();
		void CallFppDocCE(string sJobName, string labels);
		void CallFpBIM(string wndTitle);
		void CallFpExportBIM();

		void CallFpWorkShop(string sJobName, DorraLor.FpReport.Utilities.FpReportParamObject fpo = null, string LabelList = "");
		void CallFppFacXMLInfo(string FacXmlPath, string fileNames, string itemIndexs, string fileoutdxf, string dxfDir, string fitPicsDir,
										double dxfViewsScaleFactor, double dxfProfileScaleFactor, double dxfLegendScaleFactor, int dxfViewsType,
										string dxfCanvas, string dxfFontsSize, string prefixies, int UIDShowType,
										double dxfLateralTopRightDXFScaleFactor, double dxfLateralBottomLeftDXFScaleFactor, double dxfLateralDistDXFScaleFactor,
										double dxfMainMntTrvDXFScaleFactor, double dxfMainDistDXFScaleFactor, int dxfLateralVSpaceBtwElem,
										string dxfLegendDXFAndTileScaleFactor, string legendFontsSize,
										int gasketHeight, double dxfGasketMainMntTrvScaleFactor, double dxfGasketMainMntTrvRightScaleFactor, bool showDxfGasketOnMainView,
                                        bool showGasketOnRightMainView, int shiftLeftGasketOnMainView);
		void CallFppStartup(string rootPath);
		void CallFppNodManagement(string nodPath, string dxfPath);

		// for automatic computation
		void CallAddMntTrv(string tmpString);
		// for automatic computation
		void CallAddDist(string tmpString);
		// for automatic computation
		void CallAddPress(string tmpString);
		// for automatic computation
		void CallAddCart(string tmpString);

		void CallFppCompAuto(string dxfPath, string tmpSerie, string FacType, string ElementType);
		void CallFppOrdineCliente(short pSSTab = 0, 
            short pOperation = 2, string Comm = "", short pOrd = 0);
        void CallFppOrdineClienteNuovo(short pOperation = 0);
    }
}
