/*
 * Turns the FarsiLibrary FATabStrip into the tab manager for the quality screens. The lookup
 * methods scan Items, keep only TabStripItem entries, and filter them by Type or by
 * DisplayControl; the Open methods build on these lookups. List tabs are kept to one per type:
 * FindFirstTab is checked and an open tab is only reselected, while every call to an edit method
 * opens a new tab. Per-record tabs for phases, job history, reports and check plans are found with
 * FindAllTab and matched on the record they show. Each new tab wraps a control built with this
 * strip and the data source, gets an icon, and is added, focused and selected; CloseTab removes
 * and disposes the tab for a control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FarsiLibrary.Win;
using DorraLor.DLKData;
using DorraLor.Core;
using DorraLor.FPQuality.Collections;
using DorraLor.FPQuality.Enumerations;
using DorraLor.FPQuality.Controls;
using DorraLor.FPQuality.Properties;
using DorraLor.FPQuality.Controls.Check;
using DorraLor.FPQuality.Controls.Jobs;
using DorraLor.FPQuality.Controls.Phase;
using DorraLor.FPQuality.Controls.Feature;
using DorraLor.FPQuality.Controls.Reference;
using DorraLor.FPQuality.Controls.Account;
using DorraLor.FPQuality.Controls.Acceptance;
using DorraLor.FPQuality.Controls.Sampling;
using DorraLor.FPQuality.Controls.Plan;
using DorraLor.FPQuality.Controls.Utensil;
using DorraLor.FPQuality.Controls.Conformity;
using System.Drawing;
using System.Resources;
using System.ComponentModel;

namespace DorraLor.FPQuality.Components
{
  /// <summary>
  /// Items holds base FATabStripItem entries. Every lookup below casts with as and skips entries
  /// that are not TabStripItem, so an item added as a plain FATabStripItem is never found or closed
  /// by these methods.
  /// </summary>
  public class TabStrip : FATabStrip
  {

    /// <summary>
    /// Container created in InitializeComponent and released in Dispose; no component is put into
    /// it in this class.
    /// </summary>
    private System.ComponentModel.IContainer components;


    public TabStrip()
      : base()
    {
      // Creates the components container that Dispose releases later.
      this.InitializeComponent();
    }


    /// <summary>
    /// Returns every tab of the given type, in Items order, as a new TabStripItemCollection. When
    /// nothing matches the result is an empty collection, never null. FindAllTab does the same scan
    /// but returns an array.
    /// </summary>
    public TabStripItemCollection FindTabs(TabStripItemType type)
    {
      TabStripItemCollection items = new TabStripItemCollection();
      foreach (FATabStripItem item in this.Items)
      {
        TabStripItem tSItem = item as TabStripItem;
        if (tSItem != null && tSItem.Type == type)
        {
          items.Add(tSItem);
        }
      }
      return items;
    }

    /// <summary>
    /// Returns the first tab of the type in Items order, or null when there is none. The list Open
    /// methods use the null result to choose between creating a tab and reselecting the open one.
    /// </summary>
    public TabStripItem FindFirstTab(TabStripItemType type)
    {
      foreach (FATabStripItem item in this.Items)
      {
        TabStripItem tSItem = item as TabStripItem;
        if (tSItem != null && tSItem.Type == type)
        {
          return tSItem;
        }
      }
      return null;
    }

    /// <summary>
    /// Control does not overload ==, so the comparison is by reference: only the exact control
    /// instance finds its tab, and null comes back when no tab shows it.
    /// </summary>
    public TabStripItem FindTab(Control control)
    {
      foreach (FATabStripItem item in this.Items)
      {
        TabStripItem tSItem = item as TabStripItem;
        if (tSItem != null && tSItem.DisplayControl == control)
        {
          return tSItem;
        }
      }
      return null;
    }


    /// <summary>
    /// Copies the matches into an array, so later changes to Items do not alter the result. With no
    /// match the array is empty, so the foreach loops in the per-record Open methods simply do not
    /// run.
    /// </summary>
    public TabStripItem[] FindAllTab(TabStripItemType type)
    {

      List<TabStripItem> items = new List<TabStripItem>();

      foreach (FATabStripItem item in this.Items)
      {
        TabStripItem tSItem = item as TabStripItem;
        if (tSItem != null && tSItem.Type == type)
        {
          items.Add(tSItem);
        }
      }

      return items.ToArray();
    }

    /// <summary>
    /// Matches DisplayControl by reference, as FindTab does. A control that no tab shows leaves the
    /// strip unchanged.
    /// </summary>
    public void CloseTab(Control control)
    {

      foreach (FATabStripItem item in this.Items)
      {
        TabStripItem tSItem = item as TabStripItem;
        if (tSItem != null 
          && tSItem.DisplayControl == control)
        {
          // Removing an item changes the Items collection being enumerated, so the loop must stop
          // right after the removal. Only the first tab showing this control is closed, and
          // disposed with its control.
          this.RemoveTab(item);
          item.Dispose();
          break;
        }
      }
      return;
    }


    // Apertura della scheda ViewAccount
    public void OpenViewAccount(DLKitDataSource dataSource, JobQualityProductionAccountCollection accountCollection)
    {
      // Only one ViewAccount tab can exist. When it is already open, dataSource and
      // accountCollection are not used; the open tab is reselected with whatever it already shows.
      TabStripItem account = this.FindFirstTab(TabStripItemType.ViewAccount);
      if (account == null)
      {
        ViewAccountControl tab =
          new ViewAccountControl(this, dataSource, accountCollection);
        account = new TabStripItem(tab.Caption, TabStripItemType.ViewAccount, tab);
        account.Image = Properties.Resources.users;
        this.AddTab(account);
        account.Focus();
      }
      // Runs for both a new and an existing tab and brings it to the front.
      this.SelectedItem = account;
    }


    // Apertura della scheda EditAccount
    public void OpenEditAccount(DLKitDataSource dataSource, IJobQualityProductionAccount account, bool isNewAccount)
    {
      // Edit tabs are not looked up first, so each call adds another tab. Opening the same account
      // for editing twice leaves two tabs built on that account.
      EditAccountControl tab =
        new EditAccountControl(this, dataSource, account, isNewAccount);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditAccount, tab);
      item.Image = Properties.Resources.users;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }

    // Apertura della scheda EditAccount
    public void OpenEditAccount(DLKitDataSource dataSource, IJobQualityProductionAccount account)
    {
      // The short form always passes true, so callers that leave out the flag have the account
      // treated as new.
      this.OpenEditAccount(dataSource, account, true);
    }




    // Apertura della scheda ViewCheck
    public void OpenViewCheck(DLKitDataSource dataSource, JobQualityProductionCheckCollection checkCollection)
    {
      // Any exception thrown while finding, building or selecting the tab is caught here and does
      // not reach the caller; the user sees only its stack trace in a message box.
      try
      {
        TabStripItem check = this.FindFirstTab(TabStripItemType.ViewCheck);
        if (check == null)
        {
          ViewCheckControl tab =
            new ViewCheckControl(this, dataSource, checkCollection);
          check = new TabStripItem(tab.Caption, TabStripItemType.ViewCheck, tab);
          check.Image = Properties.Resources.clipboard;
          this.AddTab(check);
          tab.Focus();
        }
        this.SelectedItem = check;
      }
      catch (System.Exception e)
      {
        MessageBox.Show(e.StackTrace);
      }
    }

    // Apertura della scheda ViewCheckByPhase
    public void OpenViewCheck(DLKitDataSource dataSource, IJobQualityProductionPhase phase)
    {

      // check and tab are set together, so both stay null exactly when no open tab shows this
      // phase.
      TabStripItem check = null;

      ViewCheckByPhaseControl tab = null;

      // Each phase gets its own tab. Open ViewCheckByPhase tabs are matched through Equals on the
      // control's Phase, so what counts as the same phase depends on that type's Equals and not on
      // a code, unlike the job tabs below.
      foreach (TabStripItem item in this.FindAllTab(TabStripItemType.ViewCheckByPhase))
      {
        ViewCheckByPhaseControl itemControl = item.DisplayControl as ViewCheckByPhaseControl;
        if (itemControl != null)
        {
          if (itemControl.Phase.Equals(phase))
          {
            check = item;
            tab = itemControl;
            break;
          }
        }
      }

      // No tab shows this phase yet, so one is built for it; dataSource is used only on this path.
      if (tab == null)
      {
        tab = new ViewCheckByPhaseControl(this, dataSource, phase);
        check = new TabStripItem(tab.Caption, TabStripItemType.ViewCheckByPhase, tab);
        check.Image = Properties.Resources.clipboard;
        this.AddTab(check);
        tab.Focus();
      }

      this.SelectedItem = check;
    }

    // Apertura della scheda EditCheck
    public void OpenEditCheck(DLKitDataSource dataSource, IJobQualityProductionCheck check)
    {
      // As with the other edit methods, an open tab for the same check is not reused.
      EditCheckControl tab =
        new EditCheckControl(this, dataSource, check);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditCheck, tab);
      item.Image = Properties.Resources.clipboard;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }

    // Apertura della scheda ViewFeature
    public void OpenViewFeature(DLKitDataSource dataSource, JobQualityProductionFeatureCollection featureCollection)
    {
      // The same single-tab rule applies as for ViewAccount: an open ViewFeature tab keeps its own
      // collection, and featureCollection is not used.
      TabStripItem feature = this.FindFirstTab(TabStripItemType.ViewFeature);
      if (feature == null)
      {
        ViewFeatureControl tab =
          new ViewFeatureControl(this, dataSource, featureCollection);
        feature = new TabStripItem(tab.Caption, TabStripItemType.ViewFeature, tab);
        feature.Image = Properties.Resources.clipboard_feature;
        this.AddTab(feature);
        tab.Focus();
      }
      this.SelectedItem = feature;
    }

    // Apertura della scheda EditFeature
    public void OpenEditFeature(DLKitDataSource dataSource, IJobQualityProductionFeature feature)
    {
      EditFeatureControl tab =
        new EditFeatureControl(this, dataSource, feature);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditFeature, tab);
      item.Image = Properties.Resources.clipboard_feature;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }

    // Apertura della scheda ViewReference
    public void OpenViewReference(DLKitDataSource dataSource, JobQualityProductionDocumentCollection referenceCollection)
    {
      // The reference list is shown by ViewDocumentControl but filed under the ViewReference type,
      // which is the type FindFirstTab has to search for.
      TabStripItem reference = this.FindFirstTab(TabStripItemType.ViewReference);
      if (reference == null)
      {
        ViewDocumentControl tab =
          new ViewDocumentControl(this, dataSource, referenceCollection);
        reference = new TabStripItem(tab.Caption, TabStripItemType.ViewReference, tab);
        reference.Image = Properties.Resources.clipboard_reference;
        this.AddTab(reference);
        tab.Focus();
      }
      this.SelectedItem = reference;
    }

    // Apertura della scheda EditReference
    public void OpenEditReference(DLKitDataSource dataSource, IJobQualityProductionDocument document)
    {
      EditDocumentControl tab =
        new EditDocumentControl(this, dataSource, document);
      // Filed under EditReference even though the control is EditDocumentControl, so a search for
      // these tabs by type must use EditReference.
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditReference, tab);
      item.Image = Properties.Resources.clipboard_reference;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }

    // Apertura della scheda ViewAcceptance
    public void OpenViewAcceptance(DLKitDataSource dataSource, JobQualityProductionAcceptanceCollection acceptanceCollection)
    {
      // An open acceptance list is reselected as it is; acceptanceCollection only reaches a newly
      // built control.
      TabStripItem acceptance = this.FindFirstTab(TabStripItemType.ViewAcceptance);
      if (acceptance == null)
      {
        ViewAcceptanceControl tab =
          new ViewAcceptanceControl(this, dataSource, acceptanceCollection);
        acceptance = new TabStripItem(tab.Caption, TabStripItemType.ViewAcceptance, tab);
        acceptance.Image = Properties.Resources.clipboard_acceptance;
        this.AddTab(acceptance);
        tab.Focus();
      }
      this.SelectedItem = acceptance;
    }

    // Apertura della scheda EditAcceptance
    public void OpenEditAcceptance(DLKitDataSource dataSource, IJobQualityProductionAcceptance acceptance)
    {
      EditAcceptanceControl tab =
        new EditAcceptanceControl(this, dataSource, acceptance);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditAcceptance, tab);
      item.Image = Properties.Resources.clipboard_acceptance;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }

    // Apertura della scheda ViewSampling
    public void OpenViewSampling(DLKitDataSource dataSource, JobQualityProductionSamplingCollection samplingCollection)
    {
      // An open sampling list is reselected as it is; samplingCollection only reaches a newly
      // built control.
      TabStripItem sampling = this.FindFirstTab(TabStripItemType.ViewSampling);
      if (sampling == null)
      {
        ViewSamplingControl tab =
          new ViewSamplingControl(this, dataSource, samplingCollection);
        sampling = new TabStripItem(tab.Caption, TabStripItemType.ViewSampling, tab);
        sampling.Image = Properties.Resources.clipboard_sampling;
        this.AddTab(sampling);
        tab.Focus();
      }
      this.SelectedItem = sampling;
    }

    // Apertura della scheda EditSampling
    public void OpenEditSampling(DLKitDataSource dataSource, IJobQualityProductionSampling sampling)
    {
      EditSamplingControl tab =
        new EditSamplingControl(this, dataSource, sampling);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditSampling, tab);
      item.Image = Properties.Resources.clipboard_sampling;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }


    // Apertura della scheda ViewUtensil
    public void OpenViewUtensil(DLKitDataSource dataSource, JobQualityProductionUtensilCollection utensilCollection)
    {
      // Utensil list and edit tabs share the wrench image.
      TabStripItem utensil = this.FindFirstTab(TabStripItemType.ViewUtensil);
      if (utensil == null)
      {
        ViewUtensilControl tab =
          new ViewUtensilControl(this, dataSource, utensilCollection);
        utensil = new TabStripItem(tab.Caption, TabStripItemType.ViewUtensil, tab);
        utensil.Image = Properties.Resources.wrench;
        this.AddTab(utensil);
        tab.Focus();
      }
      this.SelectedItem = utensil;
    }

    // Apertura della scheda EditUtensil
    public void OpenEditUtensil(DLKitDataSource dataSource, IJobQualityProductionUtensil utensil)
    {
      EditUtensilControl tab =
        new EditUtensilControl(this, dataSource, utensil);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditUtensil, tab);
      item.Image = Properties.Resources.wrench;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }


    // Apertura della scheda ViewPhase
    public void OpenViewPhase(DLKitDataSource dataSource, JobQualityProductionPhaseCollection phaseCollection)
    {
      // The phase list uses the wrench image, while OpenEditPhase below uses
      // Properties.Resources.phase; the image only sets the tab's icon.
      TabStripItem phase = this.FindFirstTab(TabStripItemType.ViewPhase);
      if (phase == null)
      {
        ViewPhaseControl tab =
          new ViewPhaseControl(this, dataSource, phaseCollection);
        phase = new TabStripItem(tab.Caption, TabStripItemType.ViewPhase, tab);
        phase.Image = Properties.Resources.wrench;
        this.AddTab(phase);
        tab.Focus();
      }
      this.SelectedItem = phase;
    }

    // Apertura della scheda EditPhase
    public void OpenEditPhase(DLKitDataSource dataSource, IJobQualityProductionPhase phase, bool isNewPhase)
    {
      EditPhaseControl tab =
        new EditPhaseControl(this, dataSource, phase, isNewPhase);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditPhase, tab);
      item.Image = Properties.Resources.phase;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }

    // Apertura della scheda EditPhase
    public void OpenEditPhase(DLKitDataSource dataSource, IJobQualityProductionPhase phase)
    {
      // The short form passes true, so the phase is treated as new.
      OpenEditPhase(dataSource, phase, true);
    }

    // Apertura della scheda ViewPlan
    public void OpenViewPlan(DLKitDataSource dataSource, JobQualityProductionPlanCollection planCollection)
    {
      // An open plan list is reselected as it is; planCollection only reaches a newly built
      // control.
      TabStripItem plan = this.FindFirstTab(TabStripItemType.ViewPlan);
      if (plan == null)
      {
        ViewPlanControl tab =
          new ViewPlanControl(this, dataSource, planCollection);
        plan = new TabStripItem(tab.Caption, TabStripItemType.ViewPlan, tab);
        plan.Image = Properties.Resources.scroll;
        this.AddTab(plan);
        tab.Focus();
      }
      this.SelectedItem = plan;
    }

    // Apertura della scheda EditPlan
    public void OpenEditPlan(DLKitDataSource dataSource, IJobQualityProductionPlan plan)
    {
      EditPlanControl tab =
        new EditPlanControl(this, dataSource, plan);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditPlan, tab);
      item.Image = Properties.Resources.scroll;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }


    // Apertura della scheda ViewNonconformity
    public void OpenViewNonconformity(DLKitDataSource dataSource, JobQualityProductionNonconformityCollection nonconformityCollection)
    {
      // An open nonconformity list is reselected as it is; nonconformityCollection only reaches a
      // newly built control.
      TabStripItem nonconformity = this.FindFirstTab(TabStripItemType.ViewNonconformity);
      if (nonconformity == null)
      {
        ViewNonconformityControl tab =
          new ViewNonconformityControl(this, dataSource, nonconformityCollection);
        nonconformity = new TabStripItem(tab.Caption, TabStripItemType.ViewNonconformity, tab);
        nonconformity.Image = Properties.Resources.clipboard_error;
        this.AddTab(nonconformity);
        tab.Focus();
      }
      this.SelectedItem = nonconformity;
    }

    // Apertura della scheda EditNonconformity
    public void OpenEditNonconformity(DLKitDataSource dataSource, IJobQualityProductionNonconformity nonconformity, bool isNewNonconformity)
    {
      EditNonconformityControl tab =
        new EditNonconformityControl(this, dataSource, nonconformity, isNewNonconformity);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditNonconformity, tab);
      item.Image = Properties.Resources.clipboard_error;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }

    // Apertura della scheda EditNonconformity
    public void OpenEditNonconformity(DLKitDataSource dataSource, IJobQualityProductionNonconformity nonconformity)
    {
      // The short form passes true, so the nonconformity is treated as new.
      this.OpenEditNonconformity(dataSource, nonconformity, true);
    }



    // Apertura della scheda ViewNonconformitySolution
    public void OpenViewNonconformitySolution(DLKitDataSource dataSource, JobQualityProductionNonconformitySolutionCollection solutionCollection)
    {
      // Solution list and edit tabs share the clipboard_check image.
      TabStripItem solution = this.FindFirstTab(TabStripItemType.ViewNonconformitySolution);
      if (solution == null)
      {
        ViewNonconformitySolutionControl tab =
          new ViewNonconformitySolutionControl(this, dataSource, solutionCollection);
        solution = new TabStripItem(tab.Caption, TabStripItemType.ViewNonconformitySolution, tab);
        solution.Image = Properties.Resources.clipboard_check;
        this.AddTab(solution);
        tab.Focus();
      }
      this.SelectedItem = solution;
    }

    // Apertura della scheda EditNonconformitySolution
    public void OpenEditNonconformitySolution(DLKitDataSource dataSource, IJobQualityProductionNonconformitySolution solution)
    {
      EditNonconformitySolutionControl tab =
        new EditNonconformitySolutionControl(this, dataSource, solution);
      TabStripItem item = new TabStripItem(tab.Caption, TabStripItemType.EditNonconformitySolution, tab);
      item.Image = Properties.Resources.clipboard_check;
      this.AddTab(item);
      tab.Focus();
      this.SelectedItem = item;
    }


    // Apertura della scheda ImportJob / ViewJobAll
    public void OpenJobManagement(DLKitDataSource dataSource,
      JobManagementType managementType, IEnumerable<IJob> jobCollection, 
      JobStatus jobSource, Core.Device.AladdinHardLock.FPProVersion fpProVersion)
    {
      // job stays null when no tab matches, and also for any managementType other than Import and
      // List; in both cases the guards below decide what happens.
      TabStripItem job = null;

      // listTabType only matters for the List case. For Import the fixed ImportJob type is used
      // instead.
      TabStripItemType listTabType = TabStripItemType.None;

      switch (managementType)
      {
        case JobManagementType.Import:

          // Only one import tab exists. When it is already open, jobCollection, jobSource and
          // fpProVersion are not applied to it.
          job = this.FindFirstTab(TabStripItemType.ImportJob);

          break;
        case JobManagementType.List:

          // Each job source has its own list tab, so the production, history and all-jobs lists
          // can be open at the same time. Production and history together (both boxes of the main
          // form ticked) is the all-jobs list. Any other source returns without opening or
          // selecting anything.
          switch (jobSource)
          {
            case JobStatus.Production:
              listTabType = TabStripItemType.ViewJobProduction;
              break;
            case JobStatus.History:
              listTabType = TabStripItemType.ViewJobHistory;
              break;
            case JobStatus.Production | JobStatus.History:
            case JobStatus.None:
              listTabType = TabStripItemType.ViewJobAll;
              break;
            default:
              return;
          }

          // For example, with jobSource History listTabType is ViewJobHistory, so an open
          // production list is left alone and a history list tab is found or created.
          job = this.FindFirstTab(listTabType);

          break;
      }
      if (job == null)
      {

        // The control receives managementType, so one control class serves both the import tab and
        // the list tabs; the switch below chooses which tab type wraps it.
        ViewJobControl tab = new ViewJobControl(this,
          dataSource, managementType, jobCollection, jobSource, fpProVersion);


        switch (managementType)
        {
          case JobManagementType.Import:
            job = new TabStripItem(tab.Caption, TabStripItemType.ImportJob, tab);
            break;
          case JobManagementType.List:

            // listTabType was set in the first switch, so the new tab is filed under the type
            // FindFirstTab searched for, and the next call with the same source finds it.
            job = new TabStripItem(tab.Caption, listTabType, tab);
            break;
        }

        // job is null here only when managementType matched neither case; the control just built
        // is then not placed in any tab.
        if (job != null)
        {
          job.Image = Properties.Resources.job;
          this.AddTab(job);
          tab.Focus();
        }
      }
      // Also selects a tab found by the lookup above, which skipped the creation block.
      if (job != null)
      {
        this.SelectedItem = job;
      }
    }


    // Apertura della scheda ViewHistoryCheck
    public void OpenViewHistoryCheck(DLKitDataSource dataSource, IJob job)
    {
      TabStripItem historyCheck = null;
      
      ViewHistoryCheckControl tab = null;

      // Matched by job Code, not by object, so a different IJob instance with the same code
      // reselects the open tab. For example, opening history for code X twice gives one tab, and
      // codes X and Y give two tabs.
      foreach (TabStripItem item in this.FindAllTab(TabStripItemType.ViewHistoryCheck))
      {
        ViewHistoryCheckControl itemControl = item.DisplayControl as ViewHistoryCheckControl;
        if (itemControl != null)
        {
          if (itemControl.Job.Code == job.Code)
          {
            historyCheck = item;
            tab = itemControl;
            break;
          }
        }
      }

      if (tab == null)
      {
        // dataSource is used only when no tab for this job code is open yet.
        tab = new ViewHistoryCheckControl(this, dataSource, job);
        historyCheck = new TabStripItem(tab.Caption, TabStripItemType.ViewHistoryCheck, tab);
        historyCheck.Image = Properties.Resources.clipboard;
        this.AddTab(historyCheck);
        tab.Focus();
      }
      this.SelectedItem = historyCheck;
    }

    // Apertura della scheda ViewHistoryCheckReport
    public void OpenViewHistoryCheckReport(DLKitDataSource dataSource, IJob job, ViewHistoryCheckReportControl.ReportType reportType)
    {
      TabStripItem historycheck = null;

      ViewHistoryCheckReportControl tab = null;

      // Both the job Code and the report type must match, so one job can have a tab for each
      // report type. The same job with two report types gives two tabs; repeating one type
      // reselects its tab.
      foreach (TabStripItem item in this.FindAllTab(TabStripItemType.ViewHistoryCheckReport))
      {
        ViewHistoryCheckReportControl itemControl = item.DisplayControl as ViewHistoryCheckReportControl;
        if (itemControl != null)
        {
          if (itemControl.Job.Code == job.Code &&
            itemControl.Report == reportType)
          {
            historycheck = item;
            tab = itemControl;
            break;
          }
        }
      }

      if (tab == null)
      {
        tab = new ViewHistoryCheckReportControl(this, dataSource, job, reportType);
        historycheck = new TabStripItem(tab.Caption, TabStripItemType.ViewHistoryCheckReport, tab);
        historycheck.Image = Properties.Resources.clipboard_printer;
        this.AddTab(historycheck);
        tab.Focus();
      }
      this.SelectedItem = historycheck;
    }

    // Apertura della scheda ViewCheckPlanReport
    public void OpenPrintJobPlan(DLKitDataSource dataSource, IJob job)
    {
      TabStripItem checkPlan = null;
      
      ViewCheckPlanReportControl tab = null;

      // One check plan report tab per job code, matched the same way as the history check tabs.
      foreach (TabStripItem item in this.FindAllTab(TabStripItemType.ViewCheckPlanReport))
      {
        ViewCheckPlanReportControl itemControl = item.DisplayControl as ViewCheckPlanReportControl;
        if (itemControl != null)
        {
          if (itemControl.Job.Code == job.Code)
          {
            checkPlan = item;
            tab = itemControl;
            break;
          }
        }
      }

      // checkPlan and tab are assigned together in the loop, so testing checkPlan here gives the
      // same result as testing tab in the other per-record methods.
      if (checkPlan == null)
      {
        tab = new ViewCheckPlanReportControl(this, dataSource, job);
        checkPlan = new TabStripItem(tab.Caption, TabStripItemType.ViewCheckPlanReport, tab);
        checkPlan.Image = Properties.Resources.scroll_printer;
        this.AddTab(checkPlan);
        tab.Focus();
      }
      this.SelectedItem = checkPlan;
    }



    /// <summary>
    /// The components container is released only on explicit disposal. When disposing is false only
    /// the base class runs, so managed objects are not touched from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Only creates the container; the strip gets its items at run time from the Open methods.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
