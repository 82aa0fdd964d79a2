/*
 * Edits one quality production plan inside a tab: its name, description, item type,
 * default-on-registration option, linked checks and series. The constructor copies the plan into
 * the controls and builds three trees. Phase nodes in the two check trees load their checks only
 * when first expanded. Link and unlink call AddCheck or RemoveCheck on the plan straight away and
 * rebuild the linked tree, while accept writes the text fields, type, option and checked series
 * back to the plan, saves it, raises PlanAccepted and closes the tab. The control listens for
 * PlanDeleted from the moment it is built until it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Controls;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Plan
{
    public partial class EditPlanControl : TabStripControl
    {
#region Fields

        private const string                             ControlLabelPrefix = "TSIEDITPLAN_";
        /// <summary>
        /// The plan under edit. Link and unlink change this object at once; only accept calls Save.
        /// </summary>
        private readonly IJobQualityProductionPlan       _plan;

#endregion
#region Constructors

        public EditPlanControl(FPQuality.Components.TabStrip container, DLKitDataSource dataSource,IJobQualityProductionPlan plan) : base(container, dataSource)
        {
            // The designer must create the controls before anything below touches them.
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _plan = plan;
            tbName.Text = _plan.Name;
            tbDescription.Text = _plan.Description;
            FillTypology();
            // The flag test gives a nonzero value only when ShowOnJobRegistration is set, and
            // Convert.ToBoolean turns nonzero into true and zero into false.
            cOptionDefault.Checked = Convert.ToBoolean(_plan.Option & JobQualityPlanOption.ShowOnJobRegistration);
            FillCheckLinked();
            FillCheckToLink();
            FillSeriesToFPPRO();
            EventsProxy.Manager.PlanDeleted += OnPlanDeleted;
            // The handler is removed on Disposed so the events manager stops calling back into a
            // closed tab.
            Disposed += delegate { EventsProxy.Manager.PlanDeleted -= OnPlanDeleted; };
        }

#endregion
#region TabStripControl properties

        public string Caption
        {
            get { return Translator.Run("TSIEDITPLAN_CAPTION"); }
        }

#endregion
#region Event handlers

        private void OnPlanDeleted(object sender, JobQualityPlanEventArgs e)
        {
            // Only the tab editing the deleted plan closes; tabs for other plans ignore the event.
            if (e.Plan.Equals(_plan))
                TabStrip.CloseTab(this);
        }

#endregion
#region Private methods

        private void FillTypology()
        {
            var types = JobProductionItemInfo.GetTypesDescription();

            cbTypology.Items.Clear();
            for (var i = 0; i < types.Length; i++)
            {
                cbTypology.Items.Add(types[i]);
                // When several types match, the last one stays selected; when none does,
                // SelectedIndex is left at -1.
                if (types[i].Type == _plan.JobItemType)
                    cbTypology.SelectedIndex = i;
            }
        }

        private void FillCheckLinked()
        {
            tvCheckLinked.BeginUpdate();
            try
            {
                tvCheckLinked.Nodes.Clear();
                // These nodes carry the plan, so Populate reads their checks through
                // _plan.GetChecks.
                foreach (var phase in _plan.Phases)
                    tvCheckLinked.Nodes.Add(new TreePhaseNode(_plan, phase));
            }
            finally
            {
                tvCheckLinked.EndUpdate();
            }
        }

        private void FillCheckToLink()
        {
            // These nodes have no plan, so Populate falls back to phase.Checks. The tree is not
            // cleared first, because this runs only from the constructor.
            foreach (var phase in DataSource.GetJobQualityPhase())
                tvCheckToLink.Nodes.Add(new TreePhaseNode(phase));
        }

        private void FillSeriesToFPPRO()
        {
            tvCheckSeriesToFPPRO.BeginUpdate();
            JobQualityProductionProfileserieCollection planSeries = new JobQualityProductionProfileserieCollection();
            string forComparison = "";

            Dictionary<string, string> dSerie = new Dictionary<string, string>();
            // Maps each series name to its material name.
            dSerie = _plan.GetSerie();
            planSeries = _plan.Series;
            //Fill series
            try
            {
                tvCheckSeriesToFPPRO.Nodes.Clear();
                // Plan series that have no entry in the map are added under "No Material" so they
                // still get a node.
                foreach (var s in planSeries)
                {
                    if (dSerie.ContainsKey(s.Name) == false)
                    {
                        dSerie.Add(s.Name, "No Material");
                    }
                }
                
                TreeNode material = new TreeNode();
                // Consecutive entries with the same material share one parent node. For example,
                // A→M1, B→M1, C→M2 gives M1 with A and B, then M2 with C.
                foreach (KeyValuePair<string, string> serie in dSerie)
                {
                    //ATTENTION! The compare text won't work if materials aren't sorted!
                    if (serie.Value != forComparison)
                    {
                        material = new TreeNode();
                        material.Name = material.Text = serie.Value;

                    }
                    TreeNode child = new TreeNode();
                    child.Name = child.Text = serie.Key;
                    child.ToolTipText = serie.Key + " - " + serie.Value;
                    material.Nodes.Add(child);
                    // A series node starts checked when its name matches any series already in the
                    // plan.
                    foreach(var scs in planSeries)
                    {
                        if (serie.Key.Equals(scs.Name))
                        {
                            child.Checked = true;
                        }
                    }
                    // The parent is added only for the first child of each run; later children
                    // join the node that is already in the tree.
                    if (forComparison != serie.Value)
                    {
                        tvCheckSeriesToFPPRO.Nodes.Add(material);
                    }
                    forComparison = serie.Value;
                }
                
                    
            }
            finally
            {
                tvCheckSeriesToFPPRO.EndUpdate();
            }
        }

#endregion
#region Event handlers

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // Accept stays disabled while the name is empty, matching its initial Enabled=false.
            bAccept.Enabled = (tbName.Text.Length > 0);
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Length > 0)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Series are read from the tree before the other fields. An exception anywhere
                    // here leaves the tab open and shows the error.
                    _plan.SeriesUpdate = UpdateCheckedSeries();

                    _plan.Name = tbName.Text;
                    _plan.Description = tbDescription.Text;
                    _plan.JobItemType = (cbTypology.SelectedItem as JobItemTypeDescriptor).Type;
                    // Option is rebuilt from None, so ShowOnJobRegistration is the only flag that
                    // can survive a save from this screen.
                    _plan.Option = JobQualityPlanOption.None;
                    if (cOptionDefault.Checked == true)
                        _plan.Option |= JobQualityPlanOption.ShowOnJobRegistration;
                    _plan.Save();
                    // The event fires only after Save returns without throwing.
                    EventsProxy.Manager.RaisePlanAccepted(this, new JobQualityPlanEventArgs(_plan));
                    TabStrip.CloseTab(this);
                }
                catch (Exception exx)
                {
                    FENLERENMessageBox.Show(exx);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Returns the names of checked second-level nodes, that is, series under each material. A
        /// checked material node counts only through the children it cascaded its state to. The
        /// index i advances in step with the foreach so Nodes[i] is always startNode.
        /// </summary>
        private List<String> UpdateCheckedSeries()
        {
            List<String> checkedSeries = new List<string>();
           
            int i = 0;
            foreach (TreeNode startNode in tvCheckSeriesToFPPRO.Nodes)
            {
                for(int childIndex = 0; childIndex < tvCheckSeriesToFPPRO.Nodes[i].Nodes.Count; childIndex++)
                {
                    if (tvCheckSeriesToFPPRO.Nodes[i].Nodes[childIndex].Checked == true)
                    {
                        checkedSeries.Add(tvCheckSeriesToFPPRO.Nodes[i].Nodes[childIndex].Name);
                        
                    }
                    

                }
                i++;
            }
            return checkedSeries;
        }


        private void bCancel_Click(object sender, EventArgs e)
        {
            TabStrip.CloseTab(this);
        }

#endregion
#region Private methods
        
        /// <summary>
        /// Setting a child's Checked raises AfterCheck for that child as well, so the state
        /// cascades down every level. For an unloaded phase this also reaches its placeholder
        /// child.
        /// </summary>
        private void AfterCheck(TreeNode root)
        {
            
            foreach (TreeNode node in root.Nodes)
                node.Checked = root.Checked;
            
        }

        private void BeforeExpand(TreeNode root)
        {
            // Only top-level phase nodes load lazily; their check nodes have no children of their
            // own.
            if (root.Level == 0)
            {
                var node = root as TreePhaseNode;

                if (node != null)
                {
                    // If Populate fails, the placeholder is put back so a later expand can retry.
                    // Because the exception is swallowed here, the callers' catch blocks never see
                    // it.
                    try { node.Populate(); }
                    catch { node.Reset(); }
                }
            }
        }

#endregion
#region Event handlers

        private void tvCheckLinked_AfterCheck(object sender, TreeViewEventArgs e)
        {
            AfterCheck(e.Node);
        }

        private void tvCheckLinked_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try { BeforeExpand(e.Node); }
            catch (Exception ex) { FENLERENMessageBox.Show(ex); e.Cancel = true; }
            finally { Cursor = Cursors.Default; }
        }

        private void tvCheckToLink_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try { BeforeExpand(e.Node); }
            catch (Exception ex) { FENLERENMessageBox.Show(ex); e.Cancel = true; }
            finally { Cursor = Cursors.Default; }
        }

        private void tvCheckToLink_AfterCheck(object sender, TreeViewEventArgs e)
        {
            AfterCheck(e.Node);
        }

        private void tvCheckSeriesToFPPRO_AfterCheck(object sender, TreeViewEventArgs e)
        {
            AfterCheck(e.Node);
        }

        private void bLink_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                List<IJobQualityProductionCheck> checks = new List<IJobQualityProductionCheck>();

                // Gathers the selected checks from every phase node and calls the plan only when
                // at least one check is selected.
                foreach (TreeNode node in tvCheckToLink.Nodes)
                {
                    var src = node as TreePhaseNode;

                    if (src != null)
                        checks.AddRange(src.ChecksSelected);
                }
                if (checks.Count > 0)
                {
                    _plan.AddCheck(checks);
                    // The linked tree is rebuilt from the plan's phases, so every phase there
                    // returns to the unloaded placeholder state.
                    FillCheckLinked();
                }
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

        private void bUnlink_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                List<IJobQualityProductionCheck> checks = new List<IJobQualityProductionCheck>();

                foreach (TreeNode node in tvCheckLinked.Nodes)
                {
                    var src = node as TreePhaseNode;

                    if (src != null)
                    {
                        var selected = src.ChecksSelected;
                        if (selected.Length > 0)
                            checks.AddRange(selected);
                    }
                }
                if (checks.Count > 0)
                {
                    _plan.RemoveCheck(checks);
                    FillCheckLinked();
                }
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

#endregion
#region TreePhaseNode class

        /// <summary>
        /// A phase node that starts with a single placeholder child whose Tag is null. Populate
        /// swaps that placeholder for check nodes tagged with their check, and that null Tag is how
        /// loaded and unloaded nodes are told apart.
        /// </summary>
        private class TreePhaseNode : TreeNode
        {
#region Fields

            private readonly IJobQualityProductionPlan    _plan;
            private readonly IJobQualityProductionPhase   _phase;

#endregion
#region Constructors

            /// <summary>
            /// The placeholder child lets the tree show an expand glyph before any checks are
            /// loaded.
            /// </summary>
            public TreePhaseNode(IJobQualityProductionPlan plan, IJobQualityProductionPhase phase) : base(phase.Name, new TreeNode [] { new TreeNode(string.Empty) })
            {
                Name = phase.Name;
                ToolTipText = phase.Description;
                _plan = plan;
                _phase = phase;
            }

            /// <summary>
            /// A null plan makes Populate use the phase's own check list.
            /// </summary>
            public TreePhaseNode(IJobQualityProductionPhase phase) : this(null, phase)
            {
            }

#endregion
#region Public properties

            public IJobQualityProductionPlan Plan
            {
                get { return _plan; }
            }

            public IJobQualityProductionPhase Phase
            {
                get { return _phase; }
            }

            public IJobQualityProductionCheck[] ChecksSelected
            {
                get
                {
                    var checks = new List<IJobQualityProductionCheck>();

                    // For an unloaded node, a checked phase yields all of _phase.Checks, even when
                    // a plan is set. A loaded node yields only its checked child checks.
                    if (Nodes.Count == 1 && Nodes[0].Tag == null)
                    {
                        if (Checked == true)
                            checks.AddRange(_phase.Checks);
                    }
                    else
                    {
                        foreach (TreeNode node in Nodes)
                        {
                            if (node.Checked == true)
                            {
                                var check = node.Tag as IJobQualityProductionCheck;

                                if (check != null)
                                    checks.Add(check);
                            }
                        }
                    }
                    return checks.ToArray();
                }
            }

#endregion
#region Public methods

            public void Populate()
            {
                // A phase that loads zero checks ends up with no children, so later calls find no
                // placeholder and do nothing.
                if (Nodes.Count == 1 && Nodes[0].Tag == null)
                {
                    Nodes.Clear();

                    JobQualityProductionCheckCollection checks = null;

                    if (_plan != null)
                        checks = _plan.GetChecks(_phase);
                    else
                        checks = _phase.Checks;

                    foreach (IJobQualityProductionCheck check in checks)
                    {
                        string sText = null;

                        // A check with an item type shows that type's description in brackets
                        // after its name, for example "Name (Type)"; otherwise it shows only the
                        // name.
                        if (check.JobItemType != JobItemType.None)
                            sText = string.Format("{0} ({1})", check.Name, check.JobItemTypeDescription);
                        else sText = check.Name;

                        var tn = new TreeNode();

                        tn.Name = check.Name;
                        tn.Text = sText;
                        tn.ToolTipText = check.Description;
                        // New check nodes inherit the phase's current check state.
                        tn.Checked = Checked;
                        tn.Tag = check;
                        Nodes.Add(tn);
                    }
                }
            }

            public void Reset()
            {
                Nodes.Clear();
                Nodes.Add(new TreeNode(string.Empty));
            }

#endregion
        }

#endregion
    }
}
