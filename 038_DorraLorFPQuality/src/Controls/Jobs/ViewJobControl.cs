/*
 * Shows a list of jobs in a read-only grid with a binding navigator and lets the user act on the
 * selected row. The constructor picks which toolbar buttons are visible from the management type
 * and job source, then binds sorted JobDataSource wrappers. Selection changes enable or disable
 * those buttons from the selected job's status. Import, export and erase actions run the external
 * DLKDRV.exe driver with a quoted job name or code, wait for it to exit and raise the shared
 * DLKDriverInvoked event, which makes list-mode instances reload their jobs. Printing the plan
 * first checks that the job's stored checks still match its current items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using static DorraLor.Core.Device.AladdinHardLock;
using DorraLor.Core.Forms;
using DorraLor.Core.FPPro;
using DorraLor.DLKData;
using DorraLor.FPQuality.Controls.Check;
using DorraLor.FPQuality.DataSources;
using DorraLor.FPQuality.Enumerations;
using DorraLor.FPQuality.Events;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport;
using DorraLor.FpReport.Utilities;

namespace DorraLor.FPQuality.Controls.Jobs {
  public class ViewJobControl: TabStripControl {
    #region Constants
    /// <summary>
    /// Prefix for translation keys: Translator.Run gets it to translate the control tree, and
    /// Caption joins it with suffixes such as LISTCAPTION.
    /// </summary>
    private const string ControlLabelPrefix="TSIVIEWJOB_";
    #endregion
    #region Private fields
    /// <summary>
    /// Fixed at construction. Import shows only the import button, while List shows buttons by job
    /// source and subscribes to driver events.
    /// </summary>
    private readonly JobManagementType _managementType;
    /// <summary>
    /// Used to pick the visible buttons and, on reload, as the filter passed to DataSource.GetJobs.
    /// </summary>
    private readonly JobStatus _jobSource;
    /// <summary>
    /// Kept for reloads started by the refresh button or by the driver event, since
    /// ReloadDataSource otherwise takes the version as an argument.
    /// </summary>
    private FPProVersion _fpProVersion;
    #endregion
    #region Designer fields
    private System.ComponentModel.IContainer components;
    private ToolStripContainer tscMain;
    private DataGridView dgvJobs;
    private BindingSource bsJobs;
    private BindingNavigator bnJobs;
    private ToolStripButton bindingNavigatorAddNewItem;
    private ToolStripButton bindingNavigatorDeleteItem;
    private ToolStripButton bindingNavigatorRefreshItem;
    private ToolStripButton bindingNavigatorExportItem;
    private ToolStripButton bindingNavigatorViewItemCheck;
    private ToolStripSeparator bindingNavigatorSeparator3;
    private ToolStripSplitButton bindingNavigatorPrintItemCheck;
    private ToolStripMenuItem tsmiHistoryCheckReport;
    private ToolStripMenuItem tsmiJobHistoryCheckReport;
    private ToolStripMenuItem tsmiJobItemHistoryCheckReport;
    private ToolStripButton bindingNavigatorPrintItemPlan;
    private DataGridViewTextBoxColumn dgvtbcCode;
    private DataGridViewTextBoxColumn dgvtbcName;
    private DataGridViewTextBoxColumn dgvtbcDescription;
    private DataGridViewTextBoxColumn dgvtbcCustomer;
    private DataGridViewTextBoxColumn dgvtbcSite;
    private DataGridViewTextBoxColumn dgvtbcStatus;
    #endregion
    #region Properties
    /// <summary>
    /// Driver executable in the DLKitIni driver start folder; every driver process also uses that
    /// folder as its working directory.
    /// </summary>
    private string DLKitDriverExecutable {
      get { return System.IO.Path.Combine(DLKitIni.Driver.StartPath, "DLKDRV.exe"); }
    }
    /// <summary>
    /// Import and List have their own keys, and List splits further into Production, History and a
    /// generic key for any other source. Any other management type gives an empty string.
    /// </summary>
    public string Caption {
      get {
        switch(_managementType) {
          case JobManagementType.Import: return Translator.Run(string.Format("{0}IMPORTCAPTION", ControlLabelPrefix));
          case JobManagementType.List: {
            switch(_jobSource) {
              case JobStatus.Production: return Translator.Run(string.Format("{0}LISTPRODUCTIONCAPTION", ControlLabelPrefix));
              case JobStatus.History:    return Translator.Run(string.Format("{0}LISTHISTORYCAPTION", ControlLabelPrefix));
              default:                   return Translator.Run(string.Format("{0}LISTCAPTION", ControlLabelPrefix));
            }
          }
          default: return string.Empty;
        }
      }
    }
    /// <summary>
    /// Null when no row or more than one row is selected, when the row index falls outside the
    /// binding source, or when the item is not a JobDataSource. The grid has MultiSelect off, so
    /// the selection is one row or none.
    /// </summary>
    public IJob Current {
      get {
        if(dgvJobs.SelectedRows.Count==1) {
          var index = dgvJobs.SelectedRows[0].Index;
          if((index>=0)&&(index<bsJobs.Count)) {
            var dataSource = bsJobs[index] as JobDataSource;
            if(dataSource!=null) return dataSource.Source;
          }
        }
        return null;
      }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// The designer hides every action button except refresh, and this switch reveals them. Exit
    /// shows plan, export and delete; Production shows the same without delete; History shows only
    /// delete. The check buttons appear only with full quality management. Only List mode
    /// subscribes to DLKDriverInvoked.
    /// </summary>
    public ViewJobControl(DorraLor.FPQuality.Components.TabStrip container, DLKitDataSource dataSource, JobManagementType managementType, IEnumerable<IJob> jobCollection, JobStatus jobSource, FPProVersion fpProVersion): base(container, dataSource) {
      InitializeComponent();
      Dock=DockStyle.Fill;
      this._fpProVersion=fpProVersion;
      _managementType=managementType;
      _jobSource=jobSource;
      switch(_managementType) {
        case JobManagementType.Import: bindingNavigatorAddNewItem.Visible=true; break;
        case JobManagementType.List: {
          if(_jobSource==JobStatus.Exit) {
            bindingNavigatorPrintItemPlan.Visible=true;
            if(Program.UseFullQualityManagement) {
              bindingNavigatorViewItemCheck.Visible=true;
              bindingNavigatorPrintItemCheck.Visible=true;
            }
            bindingNavigatorSeparator3.Visible=true;
            bindingNavigatorExportItem.Visible=true;
            bindingNavigatorDeleteItem.Visible=true;
          } else if(_jobSource==JobStatus.Production) {
            bindingNavigatorPrintItemPlan.Visible = true;
            if (Program.UseFullQualityManagement) {
              bindingNavigatorViewItemCheck.Visible = true;
              bindingNavigatorPrintItemCheck.Visible = true;
            }
            bindingNavigatorSeparator3.Visible = true;
            bindingNavigatorExportItem.Visible = true;
          } else if(_jobSource==JobStatus.History) {
            if(Program.UseFullQualityManagement) {
              bindingNavigatorViewItemCheck.Visible=true;
              bindingNavigatorPrintItemCheck.Visible=true;
              bindingNavigatorSeparator3.Visible=true;
            }
            bindingNavigatorDeleteItem.Visible=true;
          }
          EventsProxy.Manager.DLKDriverInvoked+=OnDLKDriverInvoked;
        }
        break;
      }
      Translator.Run(ControlLabelPrefix, this, true);
      Translator.Run(ControlLabelPrefix, dgvJobs);
      Translator.Run(ControlLabelPrefix, bnJobs);
      // Only the initial list comes from the caller; later reloads query DataSource.GetJobs
      // instead.
      bsJobs.DataSource=BuildDataSource(jobCollection);
    }
    #endregion

    #region Public methods
    /// <summary>
    /// The inner finally restores the cursor before any error box is shown. A failing query throws
    /// before the assignment, so the old list stays bound and the exception goes no further.
    /// </summary>
    public void ReloadDataSource(FPProVersion fpProVersion) {
      try {
        Cursor=Cursors.WaitCursor;
        try { bsJobs.DataSource=BuildDataSource(DataSource.GetJobs(_jobSource, fpProVersion)); dgvJobs.Refresh(); }
        finally { Cursor=Cursors.Default; }
      } catch(Exception ex) { FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex); }
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Sorts the collection in place before binding, so the grid follows the collection's sort
    /// order rather than the input order.
    /// </summary>
    private IEnumerable<JobDataSource> BuildDataSource(IEnumerable<IJob> jobCollection) {
      var result=new JobDataSourceCollection(jobCollection);
      result.Sort();
      return result;
    }
    /// <summary>
    /// Fires after any driver run by this or another control, so the list shows the driver's
    /// changes.
    /// </summary>
    private void OnDLKDriverInvoked(object sender, EventArgs e) {
      ReloadDataSource(_fpProVersion);
    }
    /// <summary>
    /// Quotes a value as a single command-line argument: backslashes are doubled only when a quote
    /// follows them, including the closing quote. For example, C:\dir\ becomes "C:\dir\\" and a\"b
    /// becomes "a\\\"b". Null and empty values come back unchanged.
    /// </summary>
    private static string QuoteArgument(string value) {
      if(string.IsNullOrEmpty(value)) return value;
      var builder=new StringBuilder("\"");
      int backslashes=0;
      foreach(char ch in value) {
        // Backslashes are held back until the next character shows whether a quote follows them.
        if(ch=='\\') { backslashes++; continue; }
        // Before a quote, each pending backslash is doubled and one more escapes the quote itself.
        if(ch=='"') { builder.Append('\\', backslashes*2+1); builder.Append('"'); }
        else { builder.Append('\\', backslashes); builder.Append(ch); }
        backslashes=0;
      }
      // Trailing backslashes are doubled so that the closing quote stays unescaped.
      builder.Append('\\', backslashes*2);
      builder.Append('"');
      return builder.ToString();
    }
    #endregion

    #region Controls event handlers
    /// <summary>
    /// After a Yes/No question that defaults to No, runs the driver with -d and the job name. The
    /// UI thread blocks until the driver exits, then DLKDriverInvoked makes subscribed lists
    /// reload. If Process.Start returns null, no event is raised; a start failure reaches the catch
    /// and shows an error box.
    /// </summary>
    private void bindingNavigatorExportItem_Click(object sender, EventArgs e) {
      try {
        var current=Current;
        if(current!=null&&FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEJOB, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)==DialogResult.Yes) {
          var startInfo=new ProcessStartInfo(DLKitDriverExecutable, string.Format("-d {0}", QuoteArgument(current.Name))) { WorkingDirectory=DLKitIni.Driver.StartPath };
          Process process=null;
          Cursor=Cursors.WaitCursor;
          try {
            process=Process.Start(startInfo);
            if(process!=null) {
              process.WaitForExit();
              EventsProxy.Manager.RaiseDLKDriverInvoked(this, EventArgs.Empty);
            }
          } finally { Cursor=Cursors.Default; }
        }
      } catch(Exception ex) { FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex); }
    }
    /// <summary>
    /// Same flow as export, but passes -DF with the job code instead of the name and asks the
    /// ERASEJOB question.
    /// </summary>
    private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e) {
      try {
        var current=Current;
        if(current!=null&&FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelERASEJOB, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)==DialogResult.Yes) {
          var startInfo=new ProcessStartInfo(DLKitDriverExecutable, string.Format("-DF {0}", QuoteArgument(current.Code))) { WorkingDirectory=DLKitIni.Driver.StartPath };
          Process process=null;
          Cursor=Cursors.WaitCursor;
          try {
            process=Process.Start(startInfo);
            if(process!=null) {
              process.WaitForExit();
              EventsProxy.Manager.RaiseDLKDriverInvoked(this, EventArgs.Empty);
            }
          } finally { Cursor=Cursors.Default; }
        }
      } catch(Exception ex) { FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex); }
    }
    /// <summary>
    /// Runs the driver with -a and the job name without asking first. In Import mode this is the
    /// only action button shown.
    /// </summary>
    private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e) {
      try {
        var current=Current;
        if(current!=null) {
          var startInfo=new ProcessStartInfo(DLKitDriverExecutable, string.Format("-a {0}", QuoteArgument(current.Name))) { WorkingDirectory=DLKitIni.Driver.StartPath };
          Process process=null;
          Cursor=Cursors.WaitCursor;
          try {
            process=Process.Start(startInfo);
            if(process!=null) {
              process.WaitForExit();
              EventsProxy.Manager.RaiseDLKDriverInvoked(this, EventArgs.Empty);
            }
          } finally { Cursor=Cursors.Default; }
        }
      } catch(Exception ex) { FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex); }
    }
    private void bindingNavigatorRefreshItem_Click(object sender, EventArgs e) {
      ReloadDataSource(_fpProVersion);
    }
    /// <summary>
    /// Opens the plan report only when the job's checks validate against the structures read for
    /// its name. Otherwise it shows the collected error lines under a caption made of the
    /// translated label, the job name and the code.
    /// </summary>
    private void bindingNavigatorPrintItemPlan_Click(object sender, EventArgs e) {
      try {
        var current=Current;
        if(current!=null) {
          Cursor=Cursors.WaitCursor;
          try {
              var jobItemArray = DataSource.getStruttureCommessaFppro(current.Name);
              List<FasiControlliCommessa> listaControlliCommessa = new List<FasiControlliCommessa>();
              List<FasiControlliStruttura> listaControlliStrutture = new List<FasiControlliStruttura>();
              string strError = "";
              // Validation is keyed by the job code, while the structure query and the report use
              // the job name.
              if (isImportataCorrettamenteFunction(current.Code, jobItemArray, out listaControlliCommessa, out listaControlliStrutture, out strError))
              {
                Excute excute = new Excute();
                FpReportParamObject objParamJob = new FpReportParamObject();
                objParamJob.fpReportMode = DorraLor.FpReport.Utilities.FpReportParamObject.FpReportMode.PrintFunctionNoChecksOrChecksSelection;
                excute.ShowFpReport(current.Name, objParamJob, "");
              }
              else {
                DorraLor.Core.Forms.FENLERENMessageBox.Show(Translator.Run("TSIVIEWJOB_IMPORTAREFPCCOMMESSA") + " " + current.Name + " (" + current.Code + ")" , strError);
              }
          } finally { Cursor=Cursors.Default; }
        }
      } catch(Exception ex) { FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex); }
    }

    /// <summary>
    /// Returns true when the job has at least one job check or structure check and every
    /// structure-check label is found among the job items with the same item number. Each failed
    /// rule adds a translated line to strError. Any exception, from the database or from parsing,
    /// is logged and yields false, possibly with strError still empty. The out lists hold whatever
    /// was read before a failure.
    /// </summary>
    private bool isImportataCorrettamenteFunction(string idCommessa, FPProJobItemData[] jobItemArray, out List<FasiControlliCommessa> listaControlliCommessa, out List<FasiControlliStruttura> listaControlliStrutture, out string strError)
    {
      bool controlliCommessaPresenti = false;
      bool controlliStruttuaPresenti = false;
      bool isImportataCorrettamenteFlag = true;
      listaControlliCommessa = new List<FasiControlliCommessa>();
      listaControlliStrutture = new List<FasiControlliStruttura>();
      strError = "";

      try
      {
        // The checks are read from the FP PRO database: MySql takes its own connection string.
        string connString = FPPDbConnIni.FPPro.ConnectionString;
        if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
          connString = FPPDbConnIni.FPProMySql.ConnectionString;
        // Re-initialised on every validation with the current FP PRO settings.
        QueryHandler.InitQueryHandler(connString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

        //take listaControlliCommessa and listaControlliStrutture
        listaControlliCommessa = QueryHandler.GetFasiControlliCommessa(idCommessa);
        if(listaControlliCommessa.Count > 0)
        {
          controlliCommessaPresenti = true;
        };
        listaControlliStrutture = QueryHandler.GetFasiControlliStruttura(idCommessa);
        if(listaControlliStrutture.Count > 0)
        {
          controlliStruttuaPresenti = true;
        }

        // Either kind of check is enough. When both are missing, an error is added but the item
        // comparison still runs.
        if(!(controlliCommessaPresenti || controlliStruttuaPresenti))
        {
          strError = strError  + Translator.Run("TSIVIEWJOB_NESSUNCONTROLLOASSOCIATOCOMMESSA") + "\n";
          isImportataCorrettamenteFlag = false;
        }


        // Both dictionaries map a label to an item number; the first occurrence of a label wins
        // and later duplicates are ignored.
        Dictionary<string, int> jobItemDictionary = new Dictionary<string, int>();
        Dictionary<string, int> jobControlloDictionary = new Dictionary<string, int>();
        int numeroItem;

        //CREATE jobItemDictionary
        foreach (FPProJobItemData jobItem in jobItemArray)
        {
          if (!jobItemDictionary.ContainsKey(jobItem.label)) {
            jobItemDictionary.Add(jobItem.label, jobItem.item);
          }
        }

        //CREATE jobControlloDictionary
        foreach (FasiControlliStruttura strutturaControllo in listaControlliStrutture )
        {
          int numeroItemInt;
          // The item number is the two characters at offset 6 of Struttura: "ABCDEF03" gives 3. A
          // non-numeric pair gives 0, and a value shorter than eight characters throws and ends in
          // the catch.
          int.TryParse(strutturaControllo.Struttura.Substring(6, 2), out numeroItemInt);
          if (!jobControlloDictionary.ContainsKey(strutturaControllo.Etichetta) ) {
            jobControlloDictionary.Add(strutturaControllo.Etichetta, numeroItemInt);
          }
        }


        //CHECK IN SEARCH
        foreach (KeyValuePair<string, int> itemControllo in jobControlloDictionary)
        {
          if (jobItemDictionary.ContainsKey(itemControllo.Key)) {
            if (jobItemDictionary.ContainsKey(itemControllo.Key)) {
              numeroItem = jobItemDictionary[itemControllo.Key];
              if (!numeroItem.Equals(itemControllo.Value)) {
                strError = strError + Translator.Run("TSIVIEWJOB_VOCICOMMESSACAMBIATEULTIMAIMP") + "\n";
                isImportataCorrettamenteFlag = false;
                break;
              }
            }

          } else {
            strError = strError + Translator.Run("TSIVIEWJOB_VOCICOMMESSACAMBIATEULTIMAIMP") + "\n";
            isImportataCorrettamenteFlag = false;
            break;
          }
        }

      }
      catch (Exception ex)
      {
        LogUtils.WriteLogException("(ViewJobControl) isImportataCorrettamenteFunction - EXCEPTION: " + ex.Message);
        isImportataCorrettamenteFlag = false;
      }
      // If an exception was logged, the result is false.
      return isImportataCorrettamenteFlag;
    }
    /// <summary>
    /// Asks the owning TabStrip to open the check history for the selected job, using this
    /// control's data source.
    /// </summary>
    private void bindingNavigatorViewItemCheck_Click(object sender, EventArgs e) {
      try {
        var current=Current;
        if(current!=null) {
          Cursor=Cursors.WaitCursor;
          try { TabStrip.OpenViewHistoryCheck(DataSource, current); }
          finally { Cursor=Cursors.Default; }
        }
      } catch(Exception ex) { FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex); }
    }
    /// <summary>
    /// The three report menu items differ only in the ReportType they pass: Default, Job or
    /// JobItem.
    /// </summary>
    private void tsmiHistoryCheckReport_Click(object sender, EventArgs e) {
      try {
        var current=Current;
        if(current!=null) {
          Cursor=Cursors.WaitCursor;
          try { TabStrip.OpenViewHistoryCheckReport(DataSource, current, ViewHistoryCheckReportControl.ReportType.Default); }
          finally { Cursor=Cursors.Default; }
        }
      } catch(Exception ex) { FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex); }
    }
    private void tsmiJobHistoryCheckReport_Click(object sender, EventArgs e) {
      try {
        var current=Current;
        if(current!=null) {
          Cursor=Cursors.WaitCursor;
          try { TabStrip.OpenViewHistoryCheckReport(DataSource, current, ViewHistoryCheckReportControl.ReportType.Job); }
          finally { Cursor=Cursors.Default; }
        }
      } catch(Exception ex) { FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex); }
    }
    private void tsmiJobItemHistoryCheckReport_Click(object sender, EventArgs e) {
      try {
        var current=Current;
        if(current!=null) {
          Cursor=Cursors.WaitCursor;
          try { TabStrip.OpenViewHistoryCheckReport(DataSource, current, ViewHistoryCheckReportControl.ReportType.JobItem); }
          finally { Cursor=Cursors.Default; }
        }
      } catch(Exception ex) { FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex); }
    }
    /// <summary>
    /// Only Enabled changes here; visibility set by the constructor is left alone, so hidden
    /// buttons stay hidden. Check and import buttons need only a selection. Plan and export need a
    /// Production job, and delete is enabled for every other status. For example, selecting a
    /// History job enables delete and disables plan and export.
    /// </summary>
    private void dgvJobs_SelectionChanged(object sender, EventArgs e) {
      var current=Current;
      if(current==null) {
        bindingNavigatorPrintItemPlan.Enabled=false;
        bindingNavigatorViewItemCheck.Enabled=false;
        bindingNavigatorPrintItemCheck.Enabled=false;
        bindingNavigatorAddNewItem.Enabled=false;
        bindingNavigatorExportItem.Enabled=false;
        bindingNavigatorDeleteItem.Enabled=false;
      } else {
        bindingNavigatorViewItemCheck.Enabled=true;
        bindingNavigatorPrintItemCheck.Enabled=true;
        bindingNavigatorAddNewItem.Enabled=true;
        if (current.Status == JobStatus.Production)
        {
          bindingNavigatorPrintItemPlan.Enabled=true;
          bindingNavigatorExportItem.Enabled=true;
          bindingNavigatorDeleteItem.Enabled=false;
        }
        else {
          bindingNavigatorPrintItemPlan.Enabled=false;
          bindingNavigatorExportItem.Enabled=false;
          bindingNavigatorDeleteItem.Enabled=true;
        }
      }
    }
    #endregion

    #region Designer
    /// <summary>
    /// Unsubscribes from the shared event manager so that it neither keeps this control reachable
    /// nor reloads it after disposal.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(disposing) EventsProxy.Manager.DLKDriverInvoked-=OnDLKDriverInvoked;
      if(disposing&&components!=null) components.Dispose();
      base.Dispose(disposing);
    }
    /// <summary>
    /// Places the read-only, single-select, full-row grid in a ToolStripContainer with the
    /// navigator in its top panel. Columns bind by property name to JobDataSource with
    /// AutoGenerateColumns off. The navigator's built-in add and delete items are set to null, so
    /// its buttons run only the driver handlers here and never edit the binding source directly.
    /// </summary>
    private void InitializeComponent() {
      components=new System.ComponentModel.Container();
      var resources=new System.ComponentModel.ComponentResourceManager(typeof(ViewJobControl));
      var cellStyle=new DataGridViewCellStyle();
      tscMain=new ToolStripContainer();
      dgvJobs=new DataGridView();
      bsJobs=new BindingSource(components);
      bnJobs=new BindingNavigator(components);
      bindingNavigatorPrintItemPlan=new ToolStripButton();
      bindingNavigatorViewItemCheck=new ToolStripButton();
      bindingNavigatorPrintItemCheck=new ToolStripSplitButton();
      tsmiHistoryCheckReport=new ToolStripMenuItem();
      tsmiJobHistoryCheckReport=new ToolStripMenuItem();
      tsmiJobItemHistoryCheckReport=new ToolStripMenuItem();
      bindingNavigatorSeparator3=new ToolStripSeparator();
      bindingNavigatorAddNewItem=new ToolStripButton();
      bindingNavigatorExportItem=new ToolStripButton();
      bindingNavigatorDeleteItem=new ToolStripButton();
      bindingNavigatorRefreshItem=new ToolStripButton();
      dgvtbcCode=new DataGridViewTextBoxColumn();
      dgvtbcName=new DataGridViewTextBoxColumn();
      dgvtbcDescription=new DataGridViewTextBoxColumn();
      dgvtbcCustomer=new DataGridViewTextBoxColumn();
      dgvtbcSite=new DataGridViewTextBoxColumn();
      dgvtbcStatus=new DataGridViewTextBoxColumn();
      var bindingNavigatorCountItem=new ToolStripLabel();
      var bindingNavigatorPositionItem=new ToolStripTextBox();
      var bindingNavigatorSeparator=new ToolStripSeparator();
      var bindingNavigatorSeparator1=new ToolStripSeparator();
      var bindingNavigatorSeparator2=new ToolStripSeparator();
      var bindingNavigatorMoveFirstItem=new ToolStripButton();
      var bindingNavigatorMovePreviousItem=new ToolStripButton();
      var bindingNavigatorMoveNextItem=new ToolStripButton();
      var bindingNavigatorMoveLastItem=new ToolStripButton();
      tscMain.ContentPanel.SuspendLayout();
      tscMain.TopToolStripPanel.SuspendLayout();
      tscMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgvJobs).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsJobs).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bnJobs).BeginInit();
      bnJobs.SuspendLayout();
      SuspendLayout();
      // bindingNavigatorCountItem
      bindingNavigatorCountItem.Name="bindingNavigatorCountItem";
      bindingNavigatorCountItem.Size=new Size(29, 22);
      bindingNavigatorCountItem.Text="/ {0}";
      bindingNavigatorCountItem.ToolTipText="BNLBLCOUNTITEM";
      // bindingNavigatorPositionItem
      bindingNavigatorPositionItem.AccessibleName="Posizione";
      bindingNavigatorPositionItem.AutoSize=false;
      bindingNavigatorPositionItem.Name="bindingNavigatorPositionItem";
      bindingNavigatorPositionItem.Size=new Size(50, 21);
      bindingNavigatorPositionItem.Text="0";
      bindingNavigatorPositionItem.TextBoxTextAlign=HorizontalAlignment.Center;
      bindingNavigatorPositionItem.ToolTipText="BNTBXPOSITIONITEM";
      // separators
      bindingNavigatorSeparator.Name="bindingNavigatorSeparator";
      bindingNavigatorSeparator.Size=new Size(6, 25);
      bindingNavigatorSeparator1.Name="bindingNavigatorSeparator1";
      bindingNavigatorSeparator1.Size=new Size(6, 25);
      bindingNavigatorSeparator2.Name="bindingNavigatorSeparator2";
      bindingNavigatorSeparator2.Size=new Size(6, 25);
      // bindingNavigatorMoveFirstItem
      bindingNavigatorMoveFirstItem.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorMoveFirstItem.Image=(Image)resources.GetObject("bindingNavigatorMoveFirstItem.Image");
      bindingNavigatorMoveFirstItem.Name="bindingNavigatorMoveFirstItem";
      bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage=true;
      bindingNavigatorMoveFirstItem.Size=new Size(23, 22);
      bindingNavigatorMoveFirstItem.Text="BNBTNMOVEFIRSTITEM";
      // bindingNavigatorMovePreviousItem
      bindingNavigatorMovePreviousItem.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorMovePreviousItem.Image=(Image)resources.GetObject("bindingNavigatorMovePreviousItem.Image");
      bindingNavigatorMovePreviousItem.Name="bindingNavigatorMovePreviousItem";
      bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage=true;
      bindingNavigatorMovePreviousItem.Size=new Size(23, 22);
      bindingNavigatorMovePreviousItem.Text="BNBTNMOVEPREVIOUSITEM";
      // bindingNavigatorMoveNextItem
      bindingNavigatorMoveNextItem.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorMoveNextItem.Image=(Image)resources.GetObject("bindingNavigatorMoveNextItem.Image");
      bindingNavigatorMoveNextItem.Name="bindingNavigatorMoveNextItem";
      bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage=true;
      bindingNavigatorMoveNextItem.Size=new Size(23, 22);
      bindingNavigatorMoveNextItem.Text="BNBTNMOVENEXTITEM";
      // bindingNavigatorMoveLastItem
      bindingNavigatorMoveLastItem.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorMoveLastItem.Image=(Image)resources.GetObject("bindingNavigatorMoveLastItem.Image");
      bindingNavigatorMoveLastItem.Name="bindingNavigatorMoveLastItem";
      bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage=true;
      bindingNavigatorMoveLastItem.Size=new Size(23, 22);
      bindingNavigatorMoveLastItem.Text="BNBTNMOVELASTITEM";
      // tscMain
      tscMain.BottomToolStripPanelVisible=false;
      tscMain.ContentPanel.Controls.Add(dgvJobs);
      tscMain.ContentPanel.Size=new Size(500, 275);
      tscMain.Dock=DockStyle.Fill;
      tscMain.LeftToolStripPanelVisible=false;
      tscMain.Location=new Point(0, 0);
      tscMain.Name="tscMain";
      tscMain.RightToolStripPanelVisible=false;
      tscMain.Size=new Size(500, 300);
      tscMain.TabIndex=0;
      tscMain.TopToolStripPanel.Controls.Add(bnJobs);
      // dgvJobs
      dgvJobs.AllowUserToAddRows=false;
      dgvJobs.AllowUserToDeleteRows=false;
      dgvJobs.AutoGenerateColumns=false;
      dgvJobs.AutoSizeColumnsMode=DataGridViewAutoSizeColumnsMode.Fill;
      dgvJobs.AutoSizeRowsMode=DataGridViewAutoSizeRowsMode.DisplayedCells;
      dgvJobs.ColumnHeadersHeightSizeMode=DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgvJobs.Columns.AddRange(new DataGridViewColumn[] { dgvtbcCode, dgvtbcName, dgvtbcDescription, dgvtbcCustomer, dgvtbcSite, dgvtbcStatus });
      dgvJobs.DataSource=bsJobs;
      cellStyle.Alignment=DataGridViewContentAlignment.MiddleLeft;
      cellStyle.BackColor=SystemColors.Window;
      cellStyle.Font=new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      cellStyle.ForeColor=SystemColors.ControlText;
      cellStyle.SelectionBackColor=SystemColors.Highlight;
      cellStyle.SelectionForeColor=SystemColors.HighlightText;
      cellStyle.WrapMode=DataGridViewTriState.False;
      dgvJobs.DefaultCellStyle=cellStyle;
      dgvJobs.Dock=DockStyle.Fill;
      dgvJobs.Location=new Point(0, 0);
      dgvJobs.MultiSelect=false;
      dgvJobs.Name="dgvJobs";
      dgvJobs.ReadOnly=true;
      dgvJobs.RowHeadersVisible=false;
      dgvJobs.SelectionMode=DataGridViewSelectionMode.FullRowSelect;
      dgvJobs.Size=new Size(500, 275);
      dgvJobs.TabIndex=0;
      dgvJobs.SelectionChanged+=dgvJobs_SelectionChanged;
      // bsJobs
      bsJobs.DataSource=typeof(JobDataSource);
      // bnJobs
      bnJobs.AddNewItem=null;
      bnJobs.BindingSource=bsJobs;
      bnJobs.CountItem=bindingNavigatorCountItem;
      bnJobs.CountItemFormat="/ {0}";
      bnJobs.DeleteItem=null;
      bnJobs.Dock=DockStyle.None;
      bnJobs.Items.AddRange(new ToolStripItem[] {
        bindingNavigatorMoveFirstItem, bindingNavigatorMovePreviousItem, bindingNavigatorSeparator,
        bindingNavigatorPositionItem, bindingNavigatorCountItem, bindingNavigatorSeparator1,
        bindingNavigatorMoveNextItem, bindingNavigatorMoveLastItem, bindingNavigatorSeparator2,
        bindingNavigatorPrintItemPlan, bindingNavigatorViewItemCheck, bindingNavigatorPrintItemCheck,
        bindingNavigatorSeparator3, bindingNavigatorAddNewItem, bindingNavigatorExportItem,
        bindingNavigatorDeleteItem, bindingNavigatorRefreshItem });
      bnJobs.Location=new Point(3, 0);
      bnJobs.MoveFirstItem=bindingNavigatorMoveFirstItem;
      bnJobs.MoveLastItem=bindingNavigatorMoveLastItem;
      bnJobs.MoveNextItem=bindingNavigatorMoveNextItem;
      bnJobs.MovePreviousItem=bindingNavigatorMovePreviousItem;
      bnJobs.Name="bnJobs";
      bnJobs.PositionItem=bindingNavigatorPositionItem;
      bnJobs.Size=new Size(226, 25);
      bnJobs.TabIndex=0;
      // bindingNavigatorPrintItemPlan
      bindingNavigatorPrintItemPlan.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorPrintItemPlan.Image=Properties.Resources.scroll_printer;
      bindingNavigatorPrintItemPlan.ImageTransparentColor=Color.Magenta;
      bindingNavigatorPrintItemPlan.Name="bindingNavigatorPrintItemPlan";
      bindingNavigatorPrintItemPlan.Size=new Size(23, 22);
      bindingNavigatorPrintItemPlan.Text="BNBTNPRINTITEMPLAN";
      bindingNavigatorPrintItemPlan.Visible=false;
      bindingNavigatorPrintItemPlan.Click+=bindingNavigatorPrintItemPlan_Click;
      // bindingNavigatorViewItemCheck
      bindingNavigatorViewItemCheck.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorViewItemCheck.Image=Properties.Resources.clipboard;
      bindingNavigatorViewItemCheck.ImageTransparentColor=Color.Magenta;
      bindingNavigatorViewItemCheck.Name="bindingNavigatorViewItemCheck";
      bindingNavigatorViewItemCheck.Size=new Size(23, 22);
      bindingNavigatorViewItemCheck.Text="BNBTNVIEWITEMCHECK";
      bindingNavigatorViewItemCheck.Visible=false;
      bindingNavigatorViewItemCheck.Click+=bindingNavigatorViewItemCheck_Click;
      // bindingNavigatorPrintItemCheck
      bindingNavigatorPrintItemCheck.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorPrintItemCheck.DropDownItems.AddRange(new ToolStripItem[] { tsmiHistoryCheckReport, tsmiJobHistoryCheckReport, tsmiJobItemHistoryCheckReport });
      bindingNavigatorPrintItemCheck.Image=Properties.Resources.clipboard_printer;
      bindingNavigatorPrintItemCheck.ImageTransparentColor=Color.Magenta;
      bindingNavigatorPrintItemCheck.Name="bindingNavigatorPrintItemCheck";
      bindingNavigatorPrintItemCheck.Size=new Size(32, 22);
      bindingNavigatorPrintItemCheck.Text="BNBTNPRINTITEMCHECK";
      bindingNavigatorPrintItemCheck.Visible=false;
      // tsmiHistoryCheckReport
      tsmiHistoryCheckReport.Name="tsmiHistoryCheckReport";
      tsmiHistoryCheckReport.Size=new Size(277, 22);
      tsmiHistoryCheckReport.Text="TSMIHISTORYCHECKREPORT";
      tsmiHistoryCheckReport.Click+=tsmiHistoryCheckReport_Click;
      // tsmiJobHistoryCheckReport
      tsmiJobHistoryCheckReport.Name="tsmiJobHistoryCheckReport";
      tsmiJobHistoryCheckReport.Size=new Size(277, 22);
      tsmiJobHistoryCheckReport.Text="TSMIJOBHISTORYCHECKREPORT";
      tsmiJobHistoryCheckReport.Click+=tsmiJobHistoryCheckReport_Click;
      // tsmiJobItemHistoryCheckReport
      tsmiJobItemHistoryCheckReport.Name="tsmiJobItemHistoryCheckReport";
      tsmiJobItemHistoryCheckReport.Size=new Size(277, 22);
      tsmiJobItemHistoryCheckReport.Text="TSMIJOBITEMHISTORYCHECKREPORT";
      tsmiJobItemHistoryCheckReport.Click+=tsmiJobItemHistoryCheckReport_Click;
      // bindingNavigatorSeparator3
      bindingNavigatorSeparator3.Name="bindingNavigatorSeparator3";
      bindingNavigatorSeparator3.Size=new Size(6, 25);
      bindingNavigatorSeparator3.Visible=false;
      // bindingNavigatorAddNewItem
      bindingNavigatorAddNewItem.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorAddNewItem.Image=Properties.Resources.import_job;
      bindingNavigatorAddNewItem.ImageTransparentColor=Color.Magenta;
      bindingNavigatorAddNewItem.Name="bindingNavigatorAddNewItem";
      bindingNavigatorAddNewItem.Size=new Size(23, 22);
      bindingNavigatorAddNewItem.Text="BNBTNADDNEWITEM";
      bindingNavigatorAddNewItem.Visible=false;
      bindingNavigatorAddNewItem.Click+=bindingNavigatorAddNewItem_Click;
      // bindingNavigatorExportItem
      bindingNavigatorExportItem.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorExportItem.Image=Properties.Resources.export_job;
      bindingNavigatorExportItem.ImageTransparentColor=Color.Magenta;
      bindingNavigatorExportItem.Name="bindingNavigatorExportItem";
      bindingNavigatorExportItem.Size=new Size(23, 22);
      bindingNavigatorExportItem.Text="BNBTNEXPORTITEM";
      bindingNavigatorExportItem.Visible=false;
      bindingNavigatorExportItem.Click+=bindingNavigatorExportItem_Click;
      // bindingNavigatorDeleteItem
      bindingNavigatorDeleteItem.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorDeleteItem.Image=Properties.Resources.delete_job;
      bindingNavigatorDeleteItem.ImageTransparentColor=Color.Magenta;
      bindingNavigatorDeleteItem.Name="bindingNavigatorDeleteItem";
      bindingNavigatorDeleteItem.Size=new Size(23, 22);
      bindingNavigatorDeleteItem.Text="BNBTNDELETEITEM";
      bindingNavigatorDeleteItem.Visible=false;
      bindingNavigatorDeleteItem.Click+=bindingNavigatorDeleteItem_Click;
      // bindingNavigatorRefreshItem
      bindingNavigatorRefreshItem.DisplayStyle=ToolStripItemDisplayStyle.Image;
      bindingNavigatorRefreshItem.Image=Properties.Resources.refresh;
      bindingNavigatorRefreshItem.ImageTransparentColor=Color.Magenta;
      bindingNavigatorRefreshItem.Name="bindingNavigatorRefreshItem";
      bindingNavigatorRefreshItem.Size=new Size(23, 22);
      bindingNavigatorRefreshItem.Text="BNBTNREFRESHITEM";
      bindingNavigatorRefreshItem.Click+=bindingNavigatorRefreshItem_Click;
      // dgvtbcCode
      dgvtbcCode.DataPropertyName="Code";
      dgvtbcCode.HeaderText="DGVTBCCODE";
      dgvtbcCode.Name="dgvtbcCode";
      dgvtbcCode.ReadOnly=true;
      // dgvtbcName
      dgvtbcName.DataPropertyName="Name";
      dgvtbcName.HeaderText="DGVTBCNAME";
      dgvtbcName.Name="dgvtbcName";
      dgvtbcName.ReadOnly=true;
      // dgvtbcDescription
      dgvtbcDescription.DataPropertyName="Description";
      dgvtbcDescription.HeaderText="DGVTBCDESCRIPTION";
      dgvtbcDescription.Name="dgvtbcDescription";
      dgvtbcDescription.ReadOnly=true;
      // dgvtbcCustomer
      dgvtbcCustomer.DataPropertyName="Customer";
      dgvtbcCustomer.HeaderText="DGVTBCCUSTOMER";
      dgvtbcCustomer.Name="dgvtbcCustomer";
      dgvtbcCustomer.ReadOnly=true;
      // dgvtbcSite
      dgvtbcSite.DataPropertyName="Site";
      dgvtbcSite.HeaderText="DGVTBCSITE";
      dgvtbcSite.Name="dgvtbcSite";
      dgvtbcSite.ReadOnly=true;
      // dgvtbcStatus
      dgvtbcStatus.DataPropertyName="StatusDescription";
      dgvtbcStatus.HeaderText="DGVTBCSTATUS";
      dgvtbcStatus.Name="dgvtbcStatus";
      dgvtbcStatus.ReadOnly=true;
      dgvtbcStatus.SortMode=DataGridViewColumnSortMode.NotSortable;
      // ViewJobControl
      AutoScaleDimensions=new SizeF(6F, 13F);
      AutoScaleMode=AutoScaleMode.Font;
      Controls.Add(tscMain);
      Name="ViewJobControl";
      Size=new Size(500, 300);
      tscMain.ContentPanel.ResumeLayout(false);
      tscMain.TopToolStripPanel.ResumeLayout(false);
      tscMain.TopToolStripPanel.PerformLayout();
      tscMain.ResumeLayout(false);
      tscMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)dgvJobs).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsJobs).EndInit();
      ((System.ComponentModel.ISupportInitialize)bnJobs).EndInit();
      bnJobs.ResumeLayout(false);
      bnJobs.PerformLayout();
      ResumeLayout(false);
    }
    #endregion
  }
}
