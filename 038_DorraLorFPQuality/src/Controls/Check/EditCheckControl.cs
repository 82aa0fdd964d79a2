/*
 * Edits one quality production check inside a tab. The constructor copies the check's name,
 * description and position into the form. It fills seven combo boxes and two nonconformity trees
 * from the data source, selecting whichever entry equals the check's current reference. It then
 * subscribes to EventsProxy.Manager, so that edits and deletions made in other tabs are mirrored
 * into these lists while the tab is open; Dispose detaches the same handlers. Accept copies every
 * field back into the check, saves it, raises CheckAccepted and closes the tab. The link and
 * unlink buttons call the check's own nonconformity methods directly, outside that Accept path.
 */
namespace DorraLor.FPQuality.Controls.Check
{
    using System;
    using System.Collections.Generic;     // IEnumerable, List<>
    using System.ComponentModel;          // IContainer
    using System.Drawing;
    using System.Windows.Forms;
    using DorraLor.Core.Forms;          // FENLERENMessageBox
    using DorraLor.FPQuality.Components;
    using DorraLor.FPQuality.Events;
    using DorraLor.DLKData;             // DataSource, ...

    /// <summary>
    /// DataSource, handed to the base constructor, is what every Fill method reads its lists from.
    /// </summary>
    public class EditCheckControl : TabStripControl
    {
        #region Private data members
        /// <summary>
        /// Passed to Translator.Run together with this control in the constructor; the Caption key
        /// starts with the same text.
        /// </summary>
        private const string ControlLabelPrefix = "TSIEDITCHECK_";
        /// <summary>
        /// The check being edited. Its properties are written only in bAccept_Click, while
        /// bLink_Click and bUnlink_Click change its nonconformity list as soon as they run.
        /// </summary>
        private readonly IJobQualityProductionCheck _check;
        private IContainer components;
        private TextBox tbName;
        private TextBox tbDescription;
        private ComboBox cbTypology;
        private ComboBox cbFeature;
        private ComboBox cbDocument;
        private ComboBox cbAcceptance;
        private ComboBox cbSampling;
        private ComboBox cbUtensil;
        private ComboBox cbPhase;
        private NumericUpDown nudPosition;
        private Button bCancel;
        private Button bAccept;

        private Button bFeature;
        private Button bDocument;
        private Button bAcceptance;
        private Button bSampling;
        private Button bUtensil;
        private Button bPhase;

        private Button bUnlink;
        private Button bLink;

        private Label lNonconformityToLink;
        private Label lNonconformityLinked;
        private TreeView tvNonconformityToLink;
        private TreeView tvNonconformityLinked;

        private Panel pCheck;
        private Panel pNonconformity;
        private Panel pButton;
        #endregion

        #region Public properties
        /// <summary>
        /// Looks up a fixed translation key, so the caption is the same for every check.
        /// </summary>
        public string Caption
        {
            get { return Translator.Run("TSIEDITCHECK_CAPTION"); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The order matters here. InitializeComponent must come first because every later line
        /// touches its controls, and _check must be set before the Fill calls, which read it.
        /// Setting tbName.Text fires tbName_TextChanged while every combo is still empty, so Accept
        /// stays disabled. Each Fill then selects its entry and fires that combo's handler. Phase
        /// is filled last, so if the check has all seven references, the phase handler is the one
        /// that finds every condition true and enables Accept.
        /// </summary>
        public EditCheckControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionCheck check) : base(container, dataSource)
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;

            // The nonconformity panel is hidden unless Program.UseFullQualityManagement is set,
            // though its trees are still filled below.
            this.pNonconformity.Visible = Program.UseFullQualityManagement;
            // Runs after InitializeComponent because it is given this control with its child
            // controls already built.
            Translator.Run(ControlLabelPrefix, this, true);
            this._check = check;
            this.tbName.Text = this._check.Name;
            this.tbDescription.Text = this._check.Description;
            this.FillTypology();
            this.FillFeature();
            this.FillDocument();
            this.FillAcceptance();
            this.FillSampling();
            this.FillUtensil();
            this.FillPhase();
            this.FillNonconformityToLink();
            this.FillNonconformityLinked();
            // NumericUpDown throws ArgumentOutOfRangeException if Position falls outside 0..1000,
            // the Minimum default and the Maximum set in InitializeComponent.
            this.nudPosition.Value = this._check.Position;

            // Each subscription leaves the manager holding a delegate to this control until
            // Dispose removes it, so any handler added here needs a matching removal there.
            EventsProxy mgr = EventsProxy.Manager;
            mgr.FeatureAccepted += this.OnFeatureAccepted;
            mgr.FeatureDeleted += this.OnFeatureDeleted;
            mgr.ReferenceAccepted += this.OnReferenceAccepted;
            mgr.ReferenceDeleted += this.OnReferenceDeleted;
            mgr.AcceptanceAccepted += this.OnAcceptanceAccepted;
            mgr.AcceptanceDeleted += this.OnAcceptanceDeleted;
            mgr.SamplingAccepted += this.OnSamplingAccepted;
            mgr.SamplingDeleted += this.OnSamplingDeleted;
            mgr.UtensilAccepted += this.OnUtensilAccepted;
            mgr.UtensilDeleted += this.OnUtensilDeleted;
            mgr.PhaseAccepted += this.OnPhaseAccepted;
            mgr.PhaseDeleted += this.OnPhaseDeleted;
            mgr.CheckDeleted += this.OnCheckDeleted;
            mgr.NonconformityAccepted += this.OnNonconformityAccepted;
            mgr.NonconformityDeleted += this.OnNonconformityDeleted;
        }
        #endregion

        #region Event handler
        /// <summary>
        /// Closes this tab when the check it edits is deleted elsewhere; the match is decided by
        /// the event args' IsEqual.
        /// </summary>
        private void OnCheckDeleted(object sender, JobQualityCheckEventArgs e)
        {
            if (e.IsEqual(this._check))
            {
                TabStrip.CloseTab(this);
            }
        }

        /// <summary>
        /// Refreshes the feature list after a feature is saved elsewhere. A matching item is
        /// swapped in place at the same index, so the list keeps its order and the new object's
        /// text is shown. A feature not yet listed is appended. Items that are not
        /// IJobQualityProductionFeature are skipped by the null check.
        /// </summary>
        private void OnFeatureAccepted(object sender, JobQualityFeatureEventArgs e)
        {
            Boolean isInList = false;

            for (int i = 0; i < this.cbFeature.Items.Count; i++)
            {
                IJobQualityProductionFeature feature = this.cbFeature.Items[i] as IJobQualityProductionFeature;
                if (feature != null && e.Feature.Equals(feature))
                {
                    // The saved index is restored after the swap. Example: items [A, B, C] with 2
                    // selected, and A is replaced: after RemoveAt(0) and Insert(0, A'), index 2
                    // still points at C. With -1 saved, nothing is selected afterwards.
                    Int32 index = this.cbFeature.SelectedIndex;

                    this.cbFeature.Items.RemoveAt(i);
                    this.cbFeature.Items.Insert(i, e.Feature);
                    this.cbFeature.SelectedIndex = index;

                    isInList = true;
                    break;
                }
            }

            // An appended entry does not change the selection.
            if (!isInList)
            {
                this.cbFeature.Items.Add(e.Feature);
            }
        }

        /// <summary>
        /// Removes the first matching feature from the list. If that entry was selected, the
        /// selection is cleared first. That fires cbFeature_SelectedIndexChanged, which disables
        /// Accept until another feature is picked.
        /// </summary>
        private void OnFeatureDeleted(object sender, JobQualityFeatureEventArgs e)
        {
            for (int i = 0; i < this.cbFeature.Items.Count; i++)
            {
                IJobQualityProductionFeature feature = this.cbFeature.Items[i] as IJobQualityProductionFeature;
                if (feature != null && e.Feature.Equals(feature))
                {
                    if (this.cbFeature.SelectedIndex == i)
                    {
                        this.cbFeature.SelectedIndex = -1;
                    }

                    this.cbFeature.Items.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Same replace-in-place or append as OnFeatureAccepted, applied to the document combo.
        /// </summary>
        private void OnReferenceAccepted(object sender, JobQualityDocumentEventArgs e)
        {
            Boolean isInList = false;

            for (int i = 0; i < this.cbDocument.Items.Count; i++)
            {
                IJobQualityProductionDocument document = this.cbDocument.Items[i] as IJobQualityProductionDocument;
                if (document != null && e.Document.Equals(document))
                {
                    Int32 index = this.cbDocument.SelectedIndex;

                    this.cbDocument.Items.RemoveAt(i);
                    this.cbDocument.Items.Insert(i, e.Document);
                    this.cbDocument.SelectedIndex = index;

                    isInList = true;
                    break;
                }
            }

            if (!isInList)
            {
                this.cbDocument.Items.Add(e.Document);
            }
        }

        /// <summary>
        /// Same as OnFeatureDeleted for the document combo. Clearing the selection here fires
        /// cbReference_SelectedIndexChanged, which disables Accept.
        /// </summary>
        private void OnReferenceDeleted(object sender, JobQualityDocumentEventArgs e)
        {
            for (int i = 0; i < this.cbDocument.Items.Count; i++)
            {
                IJobQualityProductionDocument document = this.cbDocument.Items[i] as IJobQualityProductionDocument;
                if (document != null && e.Document.Equals(document))
                {
                    if (this.cbDocument.SelectedIndex == i)
                    {
                        this.cbDocument.SelectedIndex = -1;
                    }

                    this.cbDocument.Items.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Same replace-in-place or append as OnFeatureAccepted, applied to the acceptance combo.
        /// </summary>
        private void OnAcceptanceAccepted(object sender, JobQualityAcceptanceEventArgs e)
        {
            Boolean isInList = false;

            for (int i = 0; i < this.cbAcceptance.Items.Count; i++)
            {
                IJobQualityProductionAcceptance acceptance = this.cbAcceptance.Items[i] as IJobQualityProductionAcceptance;
                if (acceptance != null && e.Acceptance.Equals(acceptance))
                {
                    Int32 index = this.cbAcceptance.SelectedIndex;

                    this.cbAcceptance.Items.RemoveAt(i);
                    this.cbAcceptance.Items.Insert(i, e.Acceptance);
                    this.cbAcceptance.SelectedIndex = index;

                    isInList = true;
                    break;
                }
            }

            if (!isInList)
            {
                this.cbAcceptance.Items.Add(e.Acceptance);
            }
        }

        /// <summary>
        /// Same as OnFeatureDeleted for the acceptance combo, disabling Accept when the selected
        /// entry goes.
        /// </summary>
        private void OnAcceptanceDeleted(object sender, JobQualityAcceptanceEventArgs e)
        {
            for (int i = 0; i < this.cbAcceptance.Items.Count; i++)
            {
                IJobQualityProductionAcceptance acceptance = this.cbAcceptance.Items[i] as IJobQualityProductionAcceptance;
                if (acceptance != null && e.Acceptance.Equals(acceptance))
                {
                    if (this.cbAcceptance.SelectedIndex == i)
                    {
                        this.cbAcceptance.SelectedIndex = -1;
                    }

                    this.cbAcceptance.Items.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Same replace-in-place or append as OnFeatureAccepted, applied to the sampling combo.
        /// </summary>
        private void OnSamplingAccepted(object sender, JobQualitySamplingEventArgs e)
        {
            Boolean isInList = false;

            for (int i = 0; i < this.cbSampling.Items.Count; i++)
            {
                IJobQualityProductionSampling sampling = this.cbSampling.Items[i] as IJobQualityProductionSampling;
                if (sampling != null && e.Sampling.Equals(sampling))
                {
                    Int32 index = this.cbSampling.SelectedIndex;

                    this.cbSampling.Items.RemoveAt(i);
                    this.cbSampling.Items.Insert(i, e.Sampling);
                    this.cbSampling.SelectedIndex = index;

                    isInList = true;
                    break;
                }
            }

            if (!isInList)
            {
                this.cbSampling.Items.Add(e.Sampling);
            }
        }

        /// <summary>
        /// Same as OnFeatureDeleted for the sampling combo, disabling Accept when the selected
        /// entry goes.
        /// </summary>
        private void OnSamplingDeleted(object sender, JobQualitySamplingEventArgs e)
        {
            for (int i = 0; i < this.cbSampling.Items.Count; i++)
            {
                IJobQualityProductionSampling sampling = this.cbSampling.Items[i] as IJobQualityProductionSampling;
                if (sampling != null && e.Sampling.Equals(sampling))
                {
                    if (this.cbSampling.SelectedIndex == i)
                    {
                        this.cbSampling.SelectedIndex = -1;
                    }

                    this.cbSampling.Items.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Same replace-in-place or append as OnFeatureAccepted, applied to the utensil combo.
        /// </summary>
        private void OnUtensilAccepted(object sender, JobQualityUtensilEventArgs e)
        {
            Boolean isInList = false;

            for (int i = 0; i < this.cbUtensil.Items.Count; i++)
            {
                IJobQualityProductionUtensil utensil = this.cbUtensil.Items[i] as IJobQualityProductionUtensil;
                if (utensil != null && e.Utensil.Equals(utensil))
                {
                    Int32 index = this.cbUtensil.SelectedIndex;

                    this.cbUtensil.Items.RemoveAt(i);
                    this.cbUtensil.Items.Insert(i, e.Utensil);
                    this.cbUtensil.SelectedIndex = index;

                    isInList = true;
                    break;
                }
            }

            if (!isInList)
            {
                this.cbUtensil.Items.Add(e.Utensil);
            }
        }

        /// <summary>
        /// Same as OnFeatureDeleted for the utensil combo, disabling Accept when the selected entry
        /// goes.
        /// </summary>
        private void OnUtensilDeleted(object sender, JobQualityUtensilEventArgs e)
        {
            for (int i = 0; i < this.cbUtensil.Items.Count; i++)
            {
                IJobQualityProductionUtensil utensil = this.cbUtensil.Items[i] as IJobQualityProductionUtensil;
                if (utensil != null && e.Utensil.Equals(utensil))
                {
                    if (this.cbUtensil.SelectedIndex == i)
                    {
                        this.cbUtensil.SelectedIndex = -1;
                    }

                    this.cbUtensil.Items.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Same replace-in-place or append as OnFeatureAccepted, applied to the phase combo.
        /// </summary>
        private void OnPhaseAccepted(object sender, JobQualityPhaseEventArgs e)
        {
            Boolean isInList = false;

            for (int i = 0; i < this.cbPhase.Items.Count; i++)
            {
                IJobQualityProductionPhase phase = this.cbPhase.Items[i] as IJobQualityProductionPhase;
                if (phase != null && e.Phase.Equals(phase))
                {
                    Int32 index = this.cbPhase.SelectedIndex;

                    this.cbPhase.Items.RemoveAt(i);
                    this.cbPhase.Items.Insert(i, e.Phase);
                    this.cbPhase.SelectedIndex = index;

                    isInList = true;
                    break;
                }
            }

            if (!isInList)
            {
                this.cbPhase.Items.Add(e.Phase);
            }
        }

        /// <summary>
        /// Same as OnFeatureDeleted for the phase combo, disabling Accept when the selected entry
        /// goes.
        /// </summary>
        private void OnPhaseDeleted(object sender, JobQualityPhaseEventArgs e)
        {
            for (int i = 0; i < this.cbPhase.Items.Count; i++)
            {
                IJobQualityProductionPhase phase = this.cbPhase.Items[i] as IJobQualityProductionPhase;
                if (phase != null && e.Phase.Equals(phase))
                {
                    if (this.cbPhase.SelectedIndex == i)
                    {
                        this.cbPhase.SelectedIndex = -1;
                    }

                    this.cbPhase.Items.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Nodes are keyed by nonconformity name. A name already present in the to-link tree leaves
        /// that node, with its tooltip and Tag, as it was. Only the to-link tree is touched; the
        /// linked tree changes only through FillNonconformityLinked.
        /// </summary>
        private void OnNonconformityAccepted(object sender, JobQualityNonconformityEventArgs e)
        {
            if (!this.tvNonconformityToLink.Nodes.ContainsKey(e.Nonconformity.Name))
            {
                TreeNode node = new TreeNode
                {
                    Name = e.Nonconformity.Name,
                    Text = e.Nonconformity.Name,
                    ToolTipText = e.Nonconformity.Description,
                    Tag = e.Nonconformity,
                };
                this.tvNonconformityToLink.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Removes the node keyed by that name from both trees. This relies on both Fill methods
        /// using the name as the node key.
        /// </summary>
        private void OnNonconformityDeleted(object sender, JobQualityNonconformityEventArgs e)
        {
            this.tvNonconformityToLink.Nodes.RemoveByKey(e.Nonconformity.Name);
            this.tvNonconformityLinked.Nodes.RemoveByKey(e.Nonconformity.Name);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Clearing first keeps each combo index equal to the loop index i, which is what
        /// SelectedIndex is set to. If several descriptors match the check's type, the last one
        /// wins, because every match overwrites the selection.
        /// </summary>
        private void FillTypology()
        {
            JobItemTypeDescriptor[] typesDescription = JobProductionItemInfo.GetTypesDescription();
            this.cbTypology.Items.Clear();
            for (int i = 0; i < typesDescription.Length; i++)
            {
                this.cbTypology.Items.Add(typesDescription[i]);
                if (typesDescription[i].Type == this._check.JobItemType)
                {
                    this.cbTypology.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// A null Feature on the check leaves nothing selected, so Accept stays disabled until the
        /// user picks one. The same applies to the other Fill methods below. Matching uses the
        /// items' Equals, the same test the event handlers use.
        /// </summary>
        private void FillFeature()
        {
            JobQualityProductionFeatureCollection features = this.DataSource.GetJobQualityFeature();
            IJobQualityProductionFeature feature = this._check.Feature;

            this.cbFeature.Items.Clear();
            for (int i = 0; i < features.Count; i++)
            {
                this.cbFeature.Items.Add(features[i]);
                if (feature != null && features[i].Equals(feature))
                {
                    this.cbFeature.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Same list-and-select pattern as FillFeature, for documents.
        /// </summary>
        private void FillDocument()
        {
            JobQualityProductionDocumentCollection documents = this.DataSource.GetJobQualityDocument();
            IJobQualityProductionDocument document = this._check.Document;

            this.cbDocument.Items.Clear();
            for (int i = 0; i < documents.Count; i++)
            {
                this.cbDocument.Items.Add(documents[i]);
                if (document != null && documents[i].Equals(document))
                {
                    this.cbDocument.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Same list-and-select pattern as FillFeature, for acceptances.
        /// </summary>
        private void FillAcceptance()
        {
            JobQualityProductionAcceptanceCollection acceptances = this.DataSource.GetJobQualityAcceptance();
            IJobQualityProductionAcceptance acceptance = this._check.Acceptance;

            this.cbAcceptance.Items.Clear();
            for (int i = 0; i < acceptances.Count; i++)
            {
                this.cbAcceptance.Items.Add(acceptances[i]);
                if (acceptance != null && acceptances[i].Equals(acceptance))
                {
                    this.cbAcceptance.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Same list-and-select pattern as FillFeature, for samplings.
        /// </summary>
        private void FillSampling()
        {
            JobQualityProductionSamplingCollection samplings = this.DataSource.GetJobQualitySampling();
            IJobQualityProductionSampling sampling = this._check.Sampling;

            this.cbSampling.Items.Clear();
            for (int i = 0; i < samplings.Count; i++)
            {
                this.cbSampling.Items.Add(samplings[i]);
                if (sampling != null && samplings[i].Equals(sampling))
                {
                    this.cbSampling.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Same list-and-select pattern as FillFeature, for utensils.
        /// </summary>
        private void FillUtensil()
        {
            JobQualityProductionUtensilCollection utensils = this.DataSource.GetJobQualityUtensil();
            IJobQualityProductionUtensil utensil = this._check.Utensil;

            this.cbUtensil.Items.Clear();
            for (int i = 0; i < utensils.Count; i++)
            {
                this.cbUtensil.Items.Add(utensils[i]);
                if (utensil != null && utensils[i].Equals(utensil))
                {
                    this.cbUtensil.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Same list-and-select pattern as FillFeature, for phases.
        /// </summary>
        private void FillPhase()
        {
            JobQualityProductionPhaseCollection phases = this.DataSource.GetJobQualityPhase();
            IJobQualityProductionPhase phase = this._check.Phase;

            this.cbPhase.Items.Clear();
            for (int i = 0; i < phases.Count; i++)
            {
                this.cbPhase.Items.Add(phases[i]);
                if (phase != null && phases[i].Equals(phase))
                {
                    this.cbPhase.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Rebuilds the linked tree from the check's current list, so it also resets every check
        /// box in that tree. EndUpdate sits in finally so the tree redraws again even if
        /// enumeration throws.
        /// </summary>
        private void FillNonconformityLinked()
        {
            this.tvNonconformityLinked.BeginUpdate();
            try
            {
                this.tvNonconformityLinked.Nodes.Clear();

                // The Tag keeps the nonconformity object itself, which bUnlink_Click reads back.
                // The Name is the key OnNonconformityDeleted removes by.
                foreach (IJobQualityProductionNonconformity item in this._check.Nonconformities)
                {
                    TreeNode node = new TreeNode
                    {
                        Name = item.Name,
                        Text = item.Name,
                        ToolTipText = item.Description,
                        Tag = item,
                    };
                    this.tvNonconformityLinked.Nodes.Add(node);
                }
            }
            finally
            {
                this.tvNonconformityLinked.EndUpdate();
            }
        }

        /// <summary>
        /// Adds without clearing, so it expects an empty tree, as it is at the constructor call.
        /// Every nonconformity in the data source is listed, including ones already linked to the
        /// check.
        /// </summary>
        private void FillNonconformityToLink()
        {
            this.tvNonconformityToLink.BeginUpdate();
            try
            {
                foreach (IJobQualityProductionNonconformity item in this.DataSource.GetJobQualityNonconformity())
                {
                    TreeNode node = new TreeNode
                    {
                        Name = item.Name,
                        Text = item.Name,
                        ToolTipText = item.Description,
                        Tag = item,
                    };
                    this.tvNonconformityToLink.Nodes.Add(node);
                }
            }
            finally
            {
                this.tvNonconformityToLink.EndUpdate();
            }
        }
        #endregion

        #region Handler for Buttons
        /// <summary>
        /// The name test repeats the enabling rule because the handler can be reached only through
        /// this button. Any exception skips the event and the close and is shown in a message box,
        /// so the tab stays open. Properties already assigned before the failure stay set on the
        /// check object.
        /// </summary>
        private void bAccept_Click(object sender, EventArgs e)
        {
            if (this.tbName.Text.Length > 0)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    this._check.Name = this.tbName.Text;
                    this._check.Description = this.tbDescription.Text;
                    // Accept is enabled only while every combo has a selection, so SelectedItem is
                    // expected to be non-null at this point.
                    this._check.JobItemType = (this.cbTypology.SelectedItem as JobItemTypeDescriptor).Type;
                    this._check.Position = (Int32)this.nudPosition.Value;
                    this._check.Phase = this.cbPhase.SelectedItem as IJobQualityProductionPhase;
                    this._check.Feature = this.cbFeature.SelectedItem as IJobQualityProductionFeature;
                    this._check.Acceptance = this.cbAcceptance.SelectedItem as IJobQualityProductionAcceptance;
                    this._check.Document = this.cbDocument.SelectedItem as IJobQualityProductionDocument;
                    this._check.Utensil = this.cbUtensil.SelectedItem as IJobQualityProductionUtensil;
                    this._check.Sampling = this.cbSampling.SelectedItem as IJobQualityProductionSampling;
                    // The save happens before CheckAccepted is raised, so listeners receive the
                    // check only after Save has returned.
                    this._check.Save();

                    EventsProxy.Manager.RaiseCheckAccepted(this, new JobQualityCheckEventArgs(this._check));
                    // Closing comes last, once saving and notifying have both succeeded.
                    TabStrip.CloseTab(this);
                }
                catch (Exception exc)
                {
                    FENLERENMessageBox.Show(exc);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Closes without writing the form back. Links or unlinks made earlier were already applied
        /// to the check.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            TabStrip.CloseTab(this);
        }

        /// <summary>
        /// All seven handlers in this region apply one rule. Accept is enabled only when the name
        /// is non-empty and typology, feature, document, acceptance, sampling, utensil and phase
        /// all have a selection. A handler disables Accept when its own control becomes empty. It
        /// enables Accept only when the full rule holds; otherwise it leaves Accept as it is.
        /// Example: typing a name while phase is unselected matches neither branch, so Accept stays
        /// disabled. Description and position play no part.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (this.tbName.Text.Length == 0)
            {
                this.bAccept.Enabled = false;
            }
            else if (this.cbTypology.SelectedIndex >= 0 &&
                this.cbFeature.SelectedIndex >= 0 &&
                this.cbDocument.SelectedIndex >= 0 &&
                this.cbAcceptance.SelectedIndex >= 0 &&
                this.cbSampling.SelectedIndex >= 0 &&
                this.cbUtensil.SelectedIndex >= 0 &&
                this.cbPhase.SelectedIndex >= 0)
            {
                this.bAccept.Enabled = true;
            }
        }

        /// <summary>
        /// The shared enabling rule, run when the typology selection changes.
        /// </summary>
        private void cbTypology_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbTypology.SelectedIndex < 0)
            {
                this.bAccept.Enabled = false;
            }
            else if (this.tbName.Text.Length > 0 &&
                this.cbFeature.SelectedIndex >= 0 &&
                this.cbDocument.SelectedIndex >= 0 &&
                this.cbAcceptance.SelectedIndex >= 0 &&
                this.cbSampling.SelectedIndex >= 0 &&
                this.cbUtensil.SelectedIndex >= 0 &&
                this.cbPhase.SelectedIndex >= 0)
            {
                this.bAccept.Enabled = true;
            }
        }

        /// <summary>
        /// The shared enabling rule, run when the feature selection changes, including when
        /// OnFeatureDeleted clears it.
        /// </summary>
        private void cbFeature_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbFeature.SelectedIndex < 0)
            {
                this.bAccept.Enabled = false;
            }
            else if (this.tbName.Text.Length > 0 &&
                this.cbTypology.SelectedIndex >= 0 &&
                this.cbDocument.SelectedIndex >= 0 &&
                this.cbAcceptance.SelectedIndex >= 0 &&
                this.cbSampling.SelectedIndex >= 0 &&
                this.cbUtensil.SelectedIndex >= 0 &&
                this.cbPhase.SelectedIndex >= 0)
            {
                this.bAccept.Enabled = true;
            }
        }

        /// <summary>
        /// The shared enabling rule, run when the utensil selection changes.
        /// </summary>
        private void cbUtensil_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbUtensil.SelectedIndex < 0)
            {
                this.bAccept.Enabled = false;
            }
            else if (this.tbName.Text.Length > 0 &&
                this.cbTypology.SelectedIndex >= 0 &&
                this.cbFeature.SelectedIndex >= 0 &&
                this.cbDocument.SelectedIndex >= 0 &&
                this.cbAcceptance.SelectedIndex >= 0 &&
                this.cbSampling.SelectedIndex >= 0 &&
                this.cbPhase.SelectedIndex >= 0)
            {
                this.bAccept.Enabled = true;
            }
        }

        /// <summary>
        /// The shared enabling rule, run when the acceptance selection changes.
        /// </summary>
        private void cbAcceptance_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbAcceptance.SelectedIndex < 0)
            {
                this.bAccept.Enabled = false;
            }
            else if (this.tbName.Text.Length > 0 &&
                this.cbTypology.SelectedIndex >= 0 &&
                this.cbFeature.SelectedIndex >= 0 &&
                this.cbDocument.SelectedIndex >= 0 &&
                this.cbSampling.SelectedIndex >= 0 &&
                this.cbUtensil.SelectedIndex >= 0 &&
                this.cbPhase.SelectedIndex >= 0)
            {
                this.bAccept.Enabled = true;
            }
        }

        /// <summary>
        /// The shared enabling rule, run when the sampling selection changes.
        /// </summary>
        private void cbSampling_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbSampling.SelectedIndex < 0)
            {
                this.bAccept.Enabled = false;
            }
            else if (this.tbName.Text.Length > 0 &&
                this.cbTypology.SelectedIndex >= 0 &&
                this.cbFeature.SelectedIndex >= 0 &&
                this.cbDocument.SelectedIndex >= 0 &&
                this.cbAcceptance.SelectedIndex >= 0 &&
                this.cbUtensil.SelectedIndex >= 0 &&
                this.cbPhase.SelectedIndex >= 0)
            {
                this.bAccept.Enabled = true;
            }
        }

        /// <summary>
        /// Wired to cbDocument in InitializeComponent; applies the shared enabling rule.
        /// </summary>
        private void cbReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbDocument.SelectedIndex < 0)
            {
                this.bAccept.Enabled = false;
            }
            else if (this.tbName.Text.Length > 0 &&
                this.cbTypology.SelectedIndex >= 0 &&
                this.cbFeature.SelectedIndex >= 0 &&
                this.cbAcceptance.SelectedIndex >= 0 &&
                this.cbSampling.SelectedIndex >= 0 &&
                this.cbUtensil.SelectedIndex >= 0 &&
                this.cbPhase.SelectedIndex >= 0)
            {
                this.bAccept.Enabled = true;
            }
        }

        private void cbPhase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbPhase.SelectedIndex < 0)
            {
                this.bAccept.Enabled = false;
            }
            else if (this.tbName.Text.Length > 0 &&
                this.cbTypology.SelectedIndex >= 0 &&
                this.cbFeature.SelectedIndex >= 0 &&
                this.cbDocument.SelectedIndex >= 0 &&
                this.cbAcceptance.SelectedIndex >= 0 &&
                this.cbSampling.SelectedIndex >= 0 &&
                this.cbUtensil.SelectedIndex >= 0)
            {
                this.bAccept.Enabled = true;
            }
        }

        /// <summary>
        /// Opens an editor tab for the selected feature and does nothing if none is selected.
        /// Errors go to a message box, and the cursor is reset in finally either way.
        /// </summary>
        private void bFeature_Click(object sender, EventArgs e)
        {
            IJobQualityProductionFeature feature = this.cbFeature.SelectedItem as IJobQualityProductionFeature;
            if (feature != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditFeature(this.DataSource, feature);
                }
                catch (Exception exc)
                {
                    FENLERENMessageBox.Show(exc);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Same as bFeature_Click for the selected document; wired to bDocument.
        /// </summary>
        private void bReference_Click(object sender, EventArgs e)
        {
            IJobQualityProductionDocument document = this.cbDocument.SelectedItem as IJobQualityProductionDocument;
            if (document != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditReference(this.DataSource, document);
                }
                catch (Exception exc)
                {
                    FENLERENMessageBox.Show(exc);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Same as bFeature_Click for the selected acceptance.
        /// </summary>
        private void bAcceptance_Click(object sender, EventArgs e)
        {
            IJobQualityProductionAcceptance acceptance = this.cbAcceptance.SelectedItem as IJobQualityProductionAcceptance;
            if (acceptance != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditAcceptance(this.DataSource, acceptance);
                }
                catch (Exception exc)
                {
                    FENLERENMessageBox.Show(exc);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Same as bFeature_Click for the selected sampling.
        /// </summary>
        private void bSampling_Click(object sender, EventArgs e)
        {
            IJobQualityProductionSampling sampling = this.cbSampling.SelectedItem as IJobQualityProductionSampling;
            if (sampling != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditSampling(this.DataSource, sampling);
                }
                catch (Exception exc)
                {
                    FENLERENMessageBox.Show(exc);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Same as bFeature_Click for the selected utensil.
        /// </summary>
        private void bUtensil_Click(object sender, EventArgs e)
        {
            IJobQualityProductionUtensil utensil = this.cbUtensil.SelectedItem as IJobQualityProductionUtensil;
            if (utensil != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditUtensil(this.DataSource, utensil);
                }
                catch (Exception exc)
                {
                    FENLERENMessageBox.Show(exc);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Same as bFeature_Click for the selected phase; the extra false argument is passed
        /// through as given.
        /// </summary>
        private void bPhase_Click(object sender, EventArgs e)
        {
            IJobQualityProductionPhase phase = this.cbPhase.SelectedItem as IJobQualityProductionPhase;
            if (phase != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditPhase(this.DataSource, phase, false);
                }
                catch (Exception exc)
                {
                    FENLERENMessageBox.Show(exc);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Gathers the nonconformities whose boxes are checked in the to-link tree and links them
        /// to the check in one call. The linked tree is then rebuilt from the check. With nothing
        /// checked, neither call runs. Linked items stay in the to-link tree and keep their check
        /// marks.
        /// </summary>
        private void bLink_Click(object sender, EventArgs e)
        {
            try
            {
                List<IJobQualityProductionNonconformity> nonconformities = new List<IJobQualityProductionNonconformity>();
                foreach (TreeNode node in this.tvNonconformityToLink.Nodes)
                {
                    if (node.Checked)
                    {
                        // The Tag was set to the nonconformity when the node was built; nodes
                        // without one are skipped.
                        IJobQualityProductionNonconformity nonconformity = node.Tag as IJobQualityProductionNonconformity;
                        if (nonconformity != null)
                        {
                            nonconformities.Add(nonconformity);
                        }
                    }
                }

                if (nonconformities.Count > 0)
                {
                    this._check.AddNonconformity(nonconformities);
                    this.FillNonconformityLinked();
                }
            }
            catch (Exception exc)
            {
                FENLERENMessageBox.Show(exc);
            }
        }

        /// <summary>
        /// Mirror of bLink_Click. Checked nodes in the linked tree are removed from the check, and
        /// the rebuild then drops them from that tree.
        /// </summary>
        private void bUnlink_Click(object sender, EventArgs e)
        {
            try
            {
                List<IJobQualityProductionNonconformity> nonconformities = new List<IJobQualityProductionNonconformity>();
                foreach (TreeNode node in this.tvNonconformityLinked.Nodes)
                {
                    if (node.Checked)
                    {
                        IJobQualityProductionNonconformity nonconformity = node.Tag as IJobQualityProductionNonconformity;
                        if (nonconformity != null)
                        {
                            nonconformities.Add(nonconformity);
                        }
                    }
                }

                if (nonconformities.Count > 0)
                {
                    this._check.RemoveNonconformity(nonconformities);
                    this.FillNonconformityLinked();
                }
            }
            catch (Exception exc)
            {
                FENLERENMessageBox.Show(exc);
            }
        }
        #endregion

        #region Components initialization
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // components is disposed only when it has been assigned.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // Removes every handler the constructor added, so the manager stops calling into this
            // control after it is disposed.
            if (disposing)
            {
                EventsProxy mgr = EventsProxy.Manager;
                mgr.FeatureAccepted -= this.OnFeatureAccepted;
                mgr.FeatureDeleted -= this.OnFeatureDeleted;
                mgr.ReferenceAccepted -= this.OnReferenceAccepted;
                mgr.ReferenceDeleted -= this.OnReferenceDeleted;
                mgr.AcceptanceAccepted -= this.OnAcceptanceAccepted;
                mgr.AcceptanceDeleted -= this.OnAcceptanceDeleted;
                mgr.SamplingAccepted -= this.OnSamplingAccepted;
                mgr.SamplingDeleted -= this.OnSamplingDeleted;
                mgr.UtensilAccepted -= this.OnUtensilAccepted;
                mgr.UtensilDeleted -= this.OnUtensilDeleted;
                mgr.PhaseAccepted -= this.OnPhaseAccepted;
                mgr.PhaseDeleted -= this.OnPhaseDeleted;
                mgr.CheckDeleted -= this.OnCheckDeleted;
                mgr.NonconformityAccepted -= this.OnNonconformityAccepted;
                mgr.NonconformityDeleted -= this.OnNonconformityDeleted;
            }
            // The base class is disposed last, after this class's own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Three panels are built here. pCheck (height 300) and pNonconformity (height 355) are
        /// docked Top, and pButton fills the rest. WinForms docks controls from the end of the
        /// Controls collection backwards, so adding pButton, pNonconformity, pCheck in that order
        /// stacks them from the top as pCheck, pNonconformity, pButton. Accept starts disabled, and
        /// nudPosition allows 0 to 1000. The upper-case label and button texts are what
        /// Translator.Run receives in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label lName;
            System.Windows.Forms.Label lDescription;
            System.Windows.Forms.Label lTypology;
            System.Windows.Forms.Label lFeature;
            System.Windows.Forms.Label lDocument;
            System.Windows.Forms.Label lAcceptance;
            System.Windows.Forms.Label lSampling;
            System.Windows.Forms.Label lUtensil;
            System.Windows.Forms.Label lPhase;
            System.Windows.Forms.Label lPosition;
            System.Windows.Forms.GroupBox gNonconformity;

            this.tvNonconformityToLink = new TreeView();
            this.tvNonconformityLinked = new TreeView();
            this.bUnlink = new Button();
            this.bLink = new Button();
            this.lNonconformityToLink = new Label();
            this.lNonconformityLinked = new Label();

            this.tbName = new TextBox();
            this.tbDescription = new TextBox();
            this.cbTypology = new ComboBox();
            this.cbFeature = new ComboBox();
            this.cbDocument = new ComboBox();
            this.cbAcceptance = new ComboBox();
            this.cbSampling = new ComboBox();
            this.cbUtensil = new ComboBox();
            this.cbPhase = new ComboBox();
            this.nudPosition = new NumericUpDown();

            this.bCancel = new Button();
            this.bAccept = new Button();

            this.bFeature = new Button();
            this.bDocument = new Button();
            this.bAcceptance = new Button();
            this.bSampling = new Button();
            this.bUtensil = new Button();
            this.bPhase = new Button();

            lName = new Label();
            lDescription = new Label();
            lTypology = new Label();
            lFeature = new Label();
            lDocument = new Label();
            lAcceptance = new Label();
            lSampling = new Label();
            lUtensil = new Label();
            lPhase = new Label();
            lPosition = new Label();
            gNonconformity = new GroupBox();
            gNonconformity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).BeginInit();

            this.pCheck = new Panel();
            this.pNonconformity = new Panel();
            this.pButton = new Panel();
            this.pCheck.SuspendLayout();
            this.pNonconformity.SuspendLayout();
            this.pButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // lName
            // 
            lName.Location = new Point(5, 5);
            lName.Name = "lName";
            lName.Size = new Size(190, 20);
            lName.TabIndex = 0;
            lName.Text = "LNAME";
            lName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lDescription
            // 
            lDescription.Location = new Point(5, 30);
            lDescription.Name = "lDescription";
            lDescription.Size = new Size(190, 20);
            lDescription.TabIndex = 2;
            lDescription.Text = "LDESCRIPTION";
            lDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lTypology
            // 
            lTypology.Location = new Point(5, 95);
            lTypology.Name = "lTypology";
            lTypology.Size = new Size(190, 20);
            lTypology.TabIndex = 4;
            lTypology.Text = "LTYPOLOGY";
            lTypology.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lFeature
            // 
            lFeature.Location = new Point(5, 120);
            lFeature.Name = "lFeature";
            lFeature.Size = new Size(190, 20);
            lFeature.TabIndex = 6;
            lFeature.Text = "LFEATURE";
            lFeature.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lDocument
            // 
            lDocument.Location = new Point(5, 145);
            lDocument.Name = "lDocument";
            lDocument.Size = new Size(190, 20);
            lDocument.TabIndex = 9;
            lDocument.Text = "LDOCUMENT";
            lDocument.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lAcceptance
            // 
            lAcceptance.Location = new Point(5, 170);
            lAcceptance.Name = "lAcceptance";
            lAcceptance.Size = new Size(190, 20);
            lAcceptance.TabIndex = 12;
            lAcceptance.Text = "LACCEPTANCE";
            lAcceptance.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lSampling
            // 
            lSampling.Location = new Point(5, 195);
            lSampling.Name = "lSampling";
            lSampling.Size = new Size(190, 20);
            lSampling.TabIndex = 15;
            lSampling.Text = "LSAMPLING";
            lSampling.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lUtensil
            // 
            lUtensil.Location = new Point(5, 220);
            lUtensil.Name = "lUtensil";
            lUtensil.Size = new Size(190, 20);
            lUtensil.TabIndex = 18;
            lUtensil.Text = "LUTENSIL";
            lUtensil.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lPhase
            // 
            lPhase.Location = new Point(5, 245);
            lPhase.Name = "lPhase";
            lPhase.Size = new Size(190, 20);
            lPhase.TabIndex = 21;
            lPhase.Text = "LPHASE";
            lPhase.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lPosition
            // 
            lPosition.Location = new Point(5, 270);
            lPosition.Name = "lPosition";
            lPosition.Size = new Size(190, 20);
            lPosition.TabIndex = 24;
            lPosition.Text = "LPOSITION";
            lPosition.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // gNonconformity
            // 
            gNonconformity.Controls.Add(this.tvNonconformityToLink);
            gNonconformity.Controls.Add(this.tvNonconformityLinked);
            gNonconformity.Controls.Add(this.bUnlink);
            gNonconformity.Controls.Add(this.bLink);
            gNonconformity.Controls.Add(this.lNonconformityToLink);
            gNonconformity.Controls.Add(this.lNonconformityLinked);
            gNonconformity.Location = new Point(5, 5);
            gNonconformity.Name = "gNonconformity";
            gNonconformity.Size = new Size(545, 345);
            gNonconformity.TabIndex = 0;
            gNonconformity.TabStop = false;
            gNonconformity.Text = "GNONCONFORMITY";
            // 
            // tvNonconformityToLink
            // 
            this.tvNonconformityToLink.CheckBoxes = true;
            this.tvNonconformityToLink.Indent = 5;
            this.tvNonconformityToLink.Location = new Point(10, 40);
            this.tvNonconformityToLink.Name = "tvNonconformityToLink";
            this.tvNonconformityToLink.ShowLines = false;
            this.tvNonconformityToLink.ShowNodeToolTips = true;
            this.tvNonconformityToLink.ShowPlusMinus = false;
            this.tvNonconformityToLink.ShowRootLines = false;
            this.tvNonconformityToLink.Size = new Size(240, 300);
            this.tvNonconformityToLink.TabIndex = 1;
            // 
            // tvNonconformityLinked
            // 
            this.tvNonconformityLinked.CheckBoxes = true;
            this.tvNonconformityLinked.Indent = 5;
            this.tvNonconformityLinked.Location = new Point(300, 40);
            this.tvNonconformityLinked.Name = "tvNonconformityLinked";
            this.tvNonconformityLinked.ShowLines = false;
            this.tvNonconformityLinked.ShowNodeToolTips = true;
            this.tvNonconformityLinked.ShowPlusMinus = false;
            this.tvNonconformityLinked.ShowRootLines = false;
            this.tvNonconformityLinked.Size = new Size(240, 300);
            this.tvNonconformityLinked.TabIndex = 3;
            // 
            // bUnlink
            // 
            this.bUnlink.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.navleft;
            this.bUnlink.BackgroundImageLayout = ImageLayout.Zoom;
            this.bUnlink.Location = new Point(255, 210);
            this.bUnlink.Name = "bUnlink";
            this.bUnlink.Size = new Size(35, 35);
            this.bUnlink.TabIndex = 5;
            this.bUnlink.UseVisualStyleBackColor = true;
            this.bUnlink.Click += bUnlink_Click;
            // 
            // bLink
            // 
            this.bLink.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.navright;
            this.bLink.BackgroundImageLayout = ImageLayout.Zoom;
            this.bLink.Location = new Point(255, 135);
            this.bLink.Name = "bLink";
            this.bLink.Size = new Size(35, 35);
            this.bLink.TabIndex = 4;
            this.bLink.UseVisualStyleBackColor = true;
            this.bLink.Click += bLink_Click;
            // 
            // lNonconformityToLink
            // 
            this.lNonconformityToLink.Location = new Point(5, 20);
            this.lNonconformityToLink.Name = "lNonconformityToLink";
            this.lNonconformityToLink.Size = new Size(225, 20);
            this.lNonconformityToLink.TabIndex = 0;
            this.lNonconformityToLink.Text = "LNONCONFORMITYTOLINK";
            this.lNonconformityToLink.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lNonconformityLinked
            // 
            this.lNonconformityLinked.Location = new Point(295, 20);
            this.lNonconformityLinked.Name = "lNonconformityLinked";
            this.lNonconformityLinked.Size = new Size(245, 20);
            this.lNonconformityLinked.TabIndex = 2;
            this.lNonconformityLinked.Text = "LNONCONFORMITYLINKED";
            this.lNonconformityLinked.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbName
            // 
            this.tbName.Location = new Point(200, 5);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(350, 20);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += tbName_TextChanged;
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new Point(200, 30);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.ScrollBars = ScrollBars.Vertical;
            this.tbDescription.Size = new Size(350, 60);
            this.tbDescription.TabIndex = 3;
            // 
            // cbTypology
            // 
            this.cbTypology.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTypology.FormattingEnabled = true;
            this.cbTypology.Location = new Point(200, 95);
            this.cbTypology.Name = "cbTypology";
            this.cbTypology.Size = new Size(350, 21);
            this.cbTypology.TabIndex = 5;
            this.cbTypology.SelectedIndexChanged += cbTypology_SelectedIndexChanged;
            // 
            // cbFeature
            //
            this.cbFeature.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFeature.FormattingEnabled = true;
            this.cbFeature.Location = new Point(200, 120);
            this.cbFeature.Name = "cbFeature";
            this.cbFeature.Size = new Size(350, 21);
            this.cbFeature.TabIndex = 7;
            this.cbFeature.SelectedIndexChanged += cbFeature_SelectedIndexChanged;
            // 
            // cbDocument
            // 
            this.cbDocument.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDocument.FormattingEnabled = true;
            this.cbDocument.Location = new Point(200, 145);
            this.cbDocument.Name = "cbDocument";
            this.cbDocument.Size = new Size(350, 21);
            this.cbDocument.TabIndex = 10;
            this.cbDocument.SelectedIndexChanged += cbReference_SelectedIndexChanged;
            // 
            // cbAcceptance
            // 
            this.cbAcceptance.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAcceptance.FormattingEnabled = true;
            this.cbAcceptance.Location = new Point(200, 170);
            this.cbAcceptance.Name = "cbAcceptance";
            this.cbAcceptance.Size = new Size(350, 21);
            this.cbAcceptance.TabIndex = 13;
            this.cbAcceptance.SelectedIndexChanged += cbAcceptance_SelectedIndexChanged;
            // 
            // cbSampling
            // 
            this.cbSampling.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSampling.FormattingEnabled = true;
            this.cbSampling.Location = new Point(200, 195);
            this.cbSampling.Name = "cbSampling";
            this.cbSampling.Size = new Size(350, 21);
            this.cbSampling.TabIndex = 16;
            this.cbSampling.SelectedIndexChanged += cbSampling_SelectedIndexChanged;
            // 
            // cbUtensil
            // 
            this.cbUtensil.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUtensil.FormattingEnabled = true;
            this.cbUtensil.Location = new Point(200, 220);
            this.cbUtensil.Name = "cbUtensil";
            this.cbUtensil.Size = new Size(350, 21);
            this.cbUtensil.TabIndex = 19;
            this.cbUtensil.SelectedIndexChanged += cbUtensil_SelectedIndexChanged;
            // 
            // cbPhase
            // 
            this.cbPhase.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPhase.FormattingEnabled = true;
            this.cbPhase.Location = new Point(200, 245);
            this.cbPhase.Name = "cbPhase";
            this.cbPhase.Size = new Size(350, 21);
            this.cbPhase.TabIndex = 22;
            this.cbPhase.SelectedIndexChanged += cbPhase_SelectedIndexChanged;
            // 
            // nudPosition
            // 
            this.nudPosition.Location = new Point(200, 270);
            this.nudPosition.Maximum = new decimal(new Int32[] { 1000, 0, 0, 0 });
            this.nudPosition.Name = "nudPosition";
            this.nudPosition.Size = new Size(50, 20);
            this.nudPosition.TabIndex = 25;
            // 
            // bCancel
            // 
            this.bCancel.Location = new Point(310, 10);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 1;
            this.bCancel.Text = "BCANCEL";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += bCancel_Click;
            // 
            // bAccept
            // 
            this.bAccept.Enabled = false;
            this.bAccept.Location = new Point(190, 10);
            this.bAccept.Name = "bAccept";
            this.bAccept.Size = new Size(75, 23);
            this.bAccept.TabIndex = 0;
            this.bAccept.Text = "BACCEPT";
            this.bAccept.UseVisualStyleBackColor = true;
            this.bAccept.Click += bAccept_Click;
            // 
            // bFeature
            //
            this.bFeature.BackColor = SystemColors.Control;
            this.bFeature.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.arrow_right;
            this.bFeature.BackgroundImageLayout = ImageLayout.Zoom;
            this.bFeature.FlatAppearance.BorderColor = SystemColors.Control;
            this.bFeature.FlatAppearance.BorderSize = 0;
            this.bFeature.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.bFeature.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            this.bFeature.FlatStyle = FlatStyle.Flat;
            this.bFeature.Location = new Point(550, 120);
            this.bFeature.Name = "bFeature";
            this.bFeature.Size = new Size(21, 21);
            this.bFeature.TabIndex = 8;
            this.bFeature.UseVisualStyleBackColor = false;
            this.bFeature.Click += bFeature_Click;
            // 
            // bDocument
            // 
            this.bDocument.BackColor = SystemColors.Control;
            this.bDocument.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.arrow_right;
            this.bDocument.BackgroundImageLayout = ImageLayout.Zoom;
            this.bDocument.FlatAppearance.BorderColor = SystemColors.Control;
            this.bDocument.FlatAppearance.BorderSize = 0;
            this.bDocument.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.bDocument.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            this.bDocument.FlatStyle = FlatStyle.Flat;
            this.bDocument.Location = new Point(550, 145);
            this.bDocument.Name = "bDocument";
            this.bDocument.Size = new Size(21, 21);
            this.bDocument.TabIndex = 11;
            this.bDocument.UseVisualStyleBackColor = false;
            this.bDocument.Click += bReference_Click;
            // 
            // bAcceptance
            // 
            this.bAcceptance.BackColor = SystemColors.Control;
            this.bAcceptance.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.arrow_right;
            this.bAcceptance.BackgroundImageLayout = ImageLayout.Zoom;
            this.bAcceptance.FlatAppearance.BorderColor = SystemColors.Control;
            this.bAcceptance.FlatAppearance.BorderSize = 0;
            this.bAcceptance.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.bAcceptance.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            this.bAcceptance.FlatStyle = FlatStyle.Flat;
            this.bAcceptance.Location = new Point(550, 170);
            this.bAcceptance.Name = "bAcceptance";
            this.bAcceptance.Size = new Size(21, 21);
            this.bAcceptance.TabIndex = 14;
            this.bAcceptance.UseVisualStyleBackColor = false;
            this.bAcceptance.Click += bAcceptance_Click;
            // 
            // bSampling
            // 
            this.bSampling.BackColor = SystemColors.Control;
            this.bSampling.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.arrow_right;
            this.bSampling.BackgroundImageLayout = ImageLayout.Zoom;
            this.bSampling.FlatAppearance.BorderColor = SystemColors.Control;
            this.bSampling.FlatAppearance.BorderSize = 0;
            this.bSampling.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.bSampling.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            this.bSampling.FlatStyle = FlatStyle.Flat;
            this.bSampling.Location = new Point(550, 195);
            this.bSampling.Name = "bSampling";
            this.bSampling.Size = new Size(21, 21);
            this.bSampling.TabIndex = 17;
            this.bSampling.UseVisualStyleBackColor = false;
            this.bSampling.Click += bSampling_Click;
            // 
            // bUtensil
            // 
            this.bUtensil.BackColor = SystemColors.Control;
            this.bUtensil.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.arrow_right;
            this.bUtensil.BackgroundImageLayout = ImageLayout.Zoom;
            this.bUtensil.FlatAppearance.BorderColor = SystemColors.Control;
            this.bUtensil.FlatAppearance.BorderSize = 0;
            this.bUtensil.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.bUtensil.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            this.bUtensil.FlatStyle = FlatStyle.Flat;
            this.bUtensil.Location = new Point(550, 220);
            this.bUtensil.Name = "bUtensil";
            this.bUtensil.Size = new Size(21, 21);
            this.bUtensil.TabIndex = 20;
            this.bUtensil.UseVisualStyleBackColor = false;
            this.bUtensil.Click += bUtensil_Click;
            // 
            // bPhase
            // 
            this.bPhase.BackColor = SystemColors.Control;
            this.bPhase.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.arrow_right;
            this.bPhase.BackgroundImageLayout = ImageLayout.Zoom;
            this.bPhase.FlatAppearance.BorderColor = SystemColors.Control;
            this.bPhase.FlatAppearance.BorderSize = 0;
            this.bPhase.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.bPhase.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            this.bPhase.FlatStyle = FlatStyle.Flat;
            this.bPhase.Location = new Point(550, 245);
            this.bPhase.Name = "bPhase";
            this.bPhase.Size = new Size(21, 21);
            this.bPhase.TabIndex = 23;
            this.bPhase.UseVisualStyleBackColor = false;
            this.bPhase.Click += bPhase_Click;
            // 
            // pCheck
            // 
            this.pCheck.Controls.Add(lName);
            this.pCheck.Controls.Add(this.tbName);
            this.pCheck.Controls.Add(this.bPhase);
            this.pCheck.Controls.Add(lDescription);
            this.pCheck.Controls.Add(this.bUtensil);
            this.pCheck.Controls.Add(this.tbDescription);
            this.pCheck.Controls.Add(this.bSampling);
            this.pCheck.Controls.Add(lTypology);
            this.pCheck.Controls.Add(this.bAcceptance);
            this.pCheck.Controls.Add(this.cbTypology);
            this.pCheck.Controls.Add(this.bDocument);
            this.pCheck.Controls.Add(lFeature);
            this.pCheck.Controls.Add(this.bFeature);
            this.pCheck.Controls.Add(this.cbFeature);
            this.pCheck.Controls.Add(lDocument);
            this.pCheck.Controls.Add(this.cbDocument);
            this.pCheck.Controls.Add(this.nudPosition);
            this.pCheck.Controls.Add(lAcceptance);
            this.pCheck.Controls.Add(lPosition);
            this.pCheck.Controls.Add(this.cbAcceptance);
            this.pCheck.Controls.Add(this.cbPhase);
            this.pCheck.Controls.Add(lSampling);
            this.pCheck.Controls.Add(lPhase);
            this.pCheck.Controls.Add(this.cbSampling);
            this.pCheck.Controls.Add(this.cbUtensil);
            this.pCheck.Controls.Add(lUtensil);
            this.pCheck.Dock = DockStyle.Top;
            this.pCheck.Location = new Point(0, 0);
            this.pCheck.Name = "pCheck";
            this.pCheck.Size = new Size(575, 300);
            this.pCheck.TabIndex = 0;
            // 
            // pNonconformity
            // 
            this.pNonconformity.Controls.Add(gNonconformity);
            this.pNonconformity.Dock = DockStyle.Top;
            this.pNonconformity.Location = new Point(0, 300);
            this.pNonconformity.Name = "pNonconformity";
            this.pNonconformity.Size = new Size(575, 355);
            this.pNonconformity.TabIndex = 1;
            // 
            // pButton
            // 
            this.pButton.Controls.Add(this.bAccept);
            this.pButton.Controls.Add(this.bCancel);
            this.pButton.Dock = DockStyle.Fill;
            this.pButton.Location = new Point(0, 655);
            this.pButton.Name = "pButton";
            this.pButton.Size = new Size(575, 45);
            this.pButton.TabIndex = 2;
            // 
            // EditCheckControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pButton);
            this.Controls.Add(this.pNonconformity);
            this.Controls.Add(this.pCheck);
            this.Name = "EditCheckControl";
            this.Size = new Size(575, 700);
            gNonconformity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).EndInit();
            this.pCheck.ResumeLayout(false);
            this.pCheck.PerformLayout();
            this.pNonconformity.ResumeLayout(false);
            this.pButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
