/*
 * Provides a tab page for editing one nonconformity's name and description and for linking or
 * unlinking solutions through two checkbox trees. The constructor loads the text boxes from the
 * nonconformity, fills the left tree with every solution from the data source and the right tree
 * with the nonconformity's own solutions, then subscribes to the shared event manager. Manager
 * events keep the trees in step while the tab is open, and a deletion of this nonconformity closes
 * it. Accept saves, announces the change and closes the tab; Cancel just closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Conformity
{
  public partial class EditNonconformityControl : TabStripControl
  {
    public string Caption => Translator.Run("TSIEDITNONCONFORMITY_CAPTION");

    private const string ControlLabelPrefix = "TSIEDITNONCONFORMITY_";

    readonly IJobQualityProductionNonconformity _nonconformity;

    public EditNonconformityControl(Components.TabStrip container, DLKitDataSource dataSource, IJobQualityProductionNonconformity nonconformity, bool isNewNonconformity)
      : base(container, dataSource)
    {
      InitializeComponent();

      Dock = DockStyle.Fill;

      // Labels are translated by prefix before any data is loaded.
      Translator.Run(ControlLabelPrefix, this, true);

      // An existing nonconformity keeps its name fixed; only a new one may set it.
      if (!isNewNonconformity)
        tbName.ReadOnly = true;

      _nonconformity = nonconformity;
      // Setting the text raises TextChanged, which enables Accept when the loaded name is
      // non-empty, since the designer starts Accept disabled.
      tbName.Text = _nonconformity.Name;
      tbDescription.Text = _nonconformity.Description;
      FillSolutionToLink();
      FillSolutionLinked();

      // These handlers are attached to the shared manager and are detached when the tab closes or
      // the control is disposed.
      EventsProxy.Manager.NonconformityDeleted += OnNonconformityDeleted;
      EventsProxy.Manager.NonconformitySolutionAccepted += OnNonconformitySolutionAccepted;
      EventsProxy.Manager.NonconformitySolutionDeleted += OnNonconformitySolutionDeleted;
      Disposed += (s, e) => DetachManagerEvents();
    }

    private void DetachManagerEvents()
    {
      EventsProxy.Manager.NonconformityDeleted -= OnNonconformityDeleted;
      EventsProxy.Manager.NonconformitySolutionAccepted -= OnNonconformitySolutionAccepted;
      EventsProxy.Manager.NonconformitySolutionDeleted -= OnNonconformitySolutionDeleted;
    }

    private void OnNonconformityDeleted(object sender, JobQualityNonconformityEventArgs e)
    {
      // Only a deletion of the nonconformity shown here closes the tab; the handlers are detached
      // first so no further events reach the closing control.
      if (e.Nonconformity.Equals(_nonconformity))
      {
        DetachManagerEvents();
        TabStrip.CloseTab(this);
      }
    }

    private void OnNonconformitySolutionAccepted(object sender, JobQualityNonconformitySolutionEventArgs e)
    {
      // Nodes are keyed by solution name, so a solution whose name is already listed is not added
      // twice; newly accepted solutions go only to the left tree.
      if(!tvSolutionToLink.Nodes.ContainsKey(e.Solution.Name))
      {
        var node = new TreeNode();
        node.Name = node.Text = e.Solution.Name;
        node.ToolTipText = e.Solution.Description;
        node.Tag = e.Solution;
        node.Checked = false;
        tvSolutionToLink.Nodes.Add(node);
      }
    }

    private void OnNonconformitySolutionDeleted(object sender, JobQualityNonconformitySolutionEventArgs e)
    {
      // Removes the node with that name from both trees; a tree without it is left unchanged.
      tvSolutionToLink.Nodes.RemoveByKey(e.Solution.Name);
      tvSolutionLinked.Nodes.RemoveByKey(e.Solution.Name);
    }

    /// <summary>
    /// Rebuilds the right tree from the nonconformity's current solutions, so every check mark
    /// there is cleared. EndUpdate sits in finally so drawing resumes even if enumeration throws.
    /// </summary>
    private void FillSolutionLinked()
    {
      tvSolutionLinked.BeginUpdate();

      try
      {
        tvSolutionLinked.Nodes.Clear();

        foreach (var solution in _nonconformity.Solutions)
        {
          var node = new TreeNode();
          node.Name = node.Text = solution.Name;
          node.ToolTipText = solution.Description;
          node.Tag = solution;
          node.Checked = false;
          tvSolutionLinked.Nodes.Add(node);
        }
      }
      finally
      {
        tvSolutionLinked.EndUpdate();
      }
    }

    /// <summary>
    /// Lists every solution from the data source, whether already linked or not.
    /// </summary>
    private void FillSolutionToLink()
    {
      tvSolutionToLink.BeginUpdate();

      try
      {
        tvSolutionToLink.Nodes.Clear();

        foreach (var solution in DataSource.GetJobQualityNonconformitySolution())
        {
          var node = new TreeNode();
          node.Name = node.Text = solution.Name;
          node.ToolTipText = solution.Description;
          node.Tag = solution;
          node.Checked = false;
          tvSolutionToLink.Nodes.Add(node);
        }
      }
      finally
      {
        tvSolutionToLink.EndUpdate();
      }
    }

    private void tbName_TextChanged(object sender, EventArgs e)
    {
      bAccept.Enabled = tbName.Text.Length > 0;
    }

    private void bAccept_Click(object sender, EventArgs e)
    {
      // Guards the save path as well as the button state, so an empty name is never saved.
      if (tbName.Text.Length <= 0) return;

      _nonconformity.Name = tbName.Text;
      _nonconformity.Description = tbDescription.Text;

      Cursor = Cursors.WaitCursor;

      try
      {
        // The accepted event is raised only after Save succeeds. If Save throws, the error is
        // shown and the tab stays open with its handlers still attached.
        _nonconformity.Save();
        EventsProxy.Manager.RaiseNonconformityAccepted(this, new JobQualityNonconformityEventArgs(_nonconformity));

        DetachManagerEvents();
        TabStrip.CloseTab(this);
      }
      catch (Exception ex)
      {
        FENLERENMessageBox.Show(ex);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void bCancel_Click(object sender, EventArgs e)
    {
      DetachManagerEvents();
      TabStrip.CloseTab(this);
    }

    private void bLink_Click(object sender, EventArgs e)
    {
      try
      {
        // Gathers every checked node whose Tag is a solution, for example two checked of five
        // gives a list of two, passed in one call. Nothing is called when none are checked.
        List<IJobQualityProductionNonconformitySolution> list = new List<IJobQualityProductionNonconformitySolution>();

        foreach (TreeNode node in tvSolutionToLink.Nodes)
          if (node.Checked && node.Tag is IJobQualityProductionNonconformitySolution item)
            list.Add(item);

        if (list.Count > 0)
        {
          _nonconformity.AddSolution(list);
          FillSolutionLinked();
        }
      }
      catch (Exception ex)
      {
        FENLERENMessageBox.Show(ex);
      }
    }

    private void bUnlink_Click(object sender, EventArgs e)
    {
      try
      {
        List<IJobQualityProductionNonconformitySolution> list = new List<IJobQualityProductionNonconformitySolution>();

        foreach (TreeNode node in tvSolutionLinked.Nodes)
          if (node.Checked && node.Tag is IJobQualityProductionNonconformitySolution item)
            list.Add(item);

        if (list.Count > 0)
        {
          // After removal only the right tree is refilled; check marks in the left tree are kept.
          _nonconformity.RemoveSolution(list);
          FillSolutionLinked();
        }
      }
      catch (Exception ex)
      {
        FENLERENMessageBox.Show(ex);
      }
    }
  }
}
