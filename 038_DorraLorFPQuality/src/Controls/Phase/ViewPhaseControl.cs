/*
 * Shows quality production phases in a read-only grid with a navigator toolbar and lets the user
 * add, edit, delete and open the checks of the selected phase. The grid and the navigator share
 * one BindingSource, which is filled with the collection given to the constructor, and Current
 * reads the selected row back from it. The add, edit and check handlers pass a phase to the
 * containing tab strip, while delete removes the phase from the source and raises a phase-deleted
 * event. A phase-accepted event from the shared event manager replaces or appends the phase in the
 * list. Selection changes decide which toolbar buttons are enabled.
 */
using System;
using System.Collections.Generic;
using DorraLor.Core;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Events;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Phase
{
    public class ViewPhaseControl : TabStripControl
    {
        #region Constants and Fields

        /// <summary>
        /// Prefix passed to Translator.Run when it sets the labels of this control, its grid and
        /// its navigator.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWPHASE_";

        private System.ComponentModel.IContainer components;
        private BindingNavigator bnPhases;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripContainer tscMain;
        private DataGridView dgvPhases;
        private BindingSource bsPhases;
        private ToolStripButton bindingNavigatorEditItem;
        private DataGridViewTextBoxColumn dgvtbcName;
        private DataGridViewTextBoxColumn dgvtbcDescription;
        private DataGridViewTextBoxColumn dgvtbcTypology;
        private ToolStripButton bindingNavigatorCheckItem;

        #endregion

        #region Public Properties

        /// <summary>Ottiene l'etichetta della scheda</summary>
        public string Caption => Translator.Run("TSIVIEWPHASE_CAPTION");

        /// <summary>Ottiene la fase corrente</summary>
        public IJobQualityProductionPhase Current
        {
            get
            {
                // A phase is returned only when exactly one row is selected, and MultiSelect is
                // off. The index is checked against bsPhases.Count before the lookup. Otherwise
                // the result is null.
                if (dgvPhases.SelectedRows.Count == 1)
                {
                    int rowIndex = dgvPhases.SelectedRows[0].Index;
                    if (rowIndex >= 0 && rowIndex < bsPhases.Count)
                        return bsPhases[rowIndex] as IJobQualityProductionPhase;
                }
                return null;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>Inizializza una nuova istanza della classe <see cref="ViewPhaseControl"/>.</summary>
        public ViewPhaseControl(Components.TabStrip container, DLKitDataSource dataSource, JobQualityProductionPhaseCollection phaseCollection) : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            // tabella delle etichette
            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvPhases);
            Translator.Run(ControlLabelPrefix, bnPhases);

            // Replaces the design-time DataSource, typeof(JobQualityPhase), which only gives the
            // grid its column schema, with the real list.
            bsPhases.DataSource = phaseCollection;

            // si iscrive all'evento phaseAccepted
            EventsProxy.Manager.PhaseAccepted += OnPhaseAccepted;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Finds the accepted phase by Equals and overwrites that slot so the row shows the
        /// accepted instance, stopping at the first match. If no item matches, the phase is
        /// appended, so a newly created phase shows up once it is accepted.
        /// </summary>
        private void OnPhaseAccepted(object sender, JobQualityPhaseEventArgs e)
        {
            bool found = false;
            for (int i = 0; i < bsPhases.Count; i++)
            {
                if (bsPhases[i] is IJobQualityProductionPhase phase && phase.Equals(e.Phase))
                {
                    bsPhases[i] = e.Phase;
                    found = true;
                    break;
                }
            }

            if (!found)
                bsPhases.Add(e.Phase);
        }

        private void dgvPhases_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                // Edit needs only a selection. Delete and check also depend on reading
                // ChecksCount, which can throw.
                IJobQualityProductionPhase phase = Current;
                if (phase == null)
                    bindingNavigatorEditItem.Enabled = bindingNavigatorDeleteItem.Enabled = false;
                else
                {
                    bindingNavigatorEditItem.Enabled = true;
                    int checksCount = 0;
                    int countTarget = 0;
                    // If ChecksCount fails, delete and check are disabled before the rethrow. The
                    // exception then reaches the outer catch, which shows it, and the cursor is
                    // reset in finally.
                    try
                    {
                        checksCount = phase.ChecksCount;
                    }
                    catch
                    {
                        bindingNavigatorDeleteItem.Enabled = false;
                        bindingNavigatorCheckItem.Enabled = false;
                        throw;
                    }
                    bindingNavigatorDeleteItem.Enabled = countTarget <= 0;
                    // Check is only offered when the phase has at least one check.
                    bindingNavigatorCheckItem.Enabled = checksCount > 0;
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

        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Opens the editor on a fresh phase from the data source. The grid gets the phase
                // later, through the phase-accepted event.
                TabStrip.OpenEditPhase(DataSource, DataSource.CreateJobQualityPhase());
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

        /// <summary>
        /// Runs only after the user answers Yes.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionPhase phase = Current;
            if (phase != null && FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEPHASE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The index is taken before Delete so that the row can be removed by position.
                    // The bounds check skips RemoveAt when IndexOf gives -1. If Delete throws, the
                    // list and the event are left unchanged.
                    int index = bsPhases.IndexOf(phase);
                    phase.Delete();
                    if (index >= 0 && index < bsPhases.Count)
                        bsPhases.RemoveAt(index);
                    EventsProxy.Manager.RaisePhaseDeleted(this, new JobQualityPhaseEventArgs(phase));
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
        }

        private void bindingNavigatorEditItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionPhase phase = Current;
            if (phase != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Opens the existing selected phase. The extra false argument is what
                    // separates this call from the add path, which opens a newly created phase.
                    TabStrip.OpenEditPhase(DataSource, phase, false);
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
        }

        private void bindingNavigatorCheckItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionPhase phase = Current;
            if (phase != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenViewCheck(DataSource, phase);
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
        }

        private void dgvPhases_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a cell works like the edit button and does nothing when no single
            // row is selected.
            bindingNavigatorEditItem_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing stops the manager's event from keeping a disposed control reachable
            // and from still calling it.
            if (disposing)
                EventsProxy.Manager.PhaseAccepted -= OnPhaseAccepted;
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// AddNewItem and DeleteItem are set to null so the BindingNavigator does not add or delete
        /// on its own. Those buttons run the handlers in this class instead. Edit, delete and check
        /// start disabled until a selection is made.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewPhaseControl));
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            bnPhases = new BindingNavigator(components);
            bsPhases = new BindingSource(components);
            bindingNavigatorDeleteItem = new ToolStripButton();
            bindingNavigatorEditItem = new ToolStripButton();
            bindingNavigatorCheckItem = new ToolStripButton();
            tscMain = new ToolStripContainer();
            dgvPhases = new DataGridView();
            dgvtbcName = new DataGridViewTextBoxColumn();
            dgvtbcDescription = new DataGridViewTextBoxColumn();
            dgvtbcTypology = new DataGridViewTextBoxColumn();
            ToolStripButton bindingNavigatorAddNewItem = new ToolStripButton();
            ToolStripLabel bindingNavigatorCountItem = new ToolStripLabel();
            ToolStripButton bindingNavigatorMoveFirstItem = new ToolStripButton();
            ToolStripButton bindingNavigatorMovePreviousItem = new ToolStripButton();
            ToolStripSeparator bindingNavigatorSeparator = new ToolStripSeparator();
            ToolStripTextBox bindingNavigatorPositionItem = new ToolStripTextBox();
            ToolStripSeparator bindingNavigatorSeparator1 = new ToolStripSeparator();
            ToolStripButton bindingNavigatorMoveNextItem = new ToolStripButton();
            ToolStripButton bindingNavigatorMoveLastItem = new ToolStripButton();
            ToolStripSeparator bindingNavigatorSeparator2 = new ToolStripSeparator();
            ToolStripSeparator bindingNavigatorSeparator3 = new ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)bnPhases).BeginInit();
            bnPhases.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsPhases).BeginInit();
            tscMain.ContentPanel.SuspendLayout();
            tscMain.TopToolStripPanel.SuspendLayout();
            tscMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPhases).BeginInit();
            SuspendLayout();
            // 
            // bindingNavigatorAddNewItem
            // 
            bindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorAddNewItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorAddNewItem.Image");
            bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorAddNewItem.Text = "BNBTNADDNEWITEM";
            bindingNavigatorAddNewItem.Click += bindingNavigatorAddNewItem_Click;
            // 
            // bindingNavigatorCountItem
            // 
            bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            bindingNavigatorCountItem.Size = new System.Drawing.Size(30, 22);
            bindingNavigatorCountItem.Text = "/ {0}";
            bindingNavigatorCountItem.ToolTipText = "BNLBLCOUNTITEM";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            bindingNavigatorMoveFirstItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveFirstItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorMoveFirstItem.Image");
            bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveFirstItem.Text = "BNBTNMOVEFIRSTITEM";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            bindingNavigatorMovePreviousItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorMovePreviousItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorMovePreviousItem.Image");
            bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMovePreviousItem.Text = "BNBTNMOVEPREVIOUSITEM";
            // 
            // bindingNavigatorSeparator
            // 
            bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            bindingNavigatorPositionItem.AccessibleName = "Posizione";
            bindingNavigatorPositionItem.AutoSize = false;
            bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
            bindingNavigatorPositionItem.Text = "0";
            bindingNavigatorPositionItem.TextBoxTextAlign = HorizontalAlignment.Center;
            bindingNavigatorPositionItem.ToolTipText = "BNTBXPOSITIONITEM";
            // 
            // bindingNavigatorSeparator1
            // 
            bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            bindingNavigatorMoveNextItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveNextItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorMoveNextItem.Image");
            bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveNextItem.Text = "BNBTNMOVENEXTITEM";
            // 
            // bindingNavigatorMoveLastItem
            // 
            bindingNavigatorMoveLastItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveLastItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorMoveLastItem.Image");
            bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveLastItem.Text = "BNBTNMOVELASTITEM";
            // 
            // bindingNavigatorSeparator2
            // 
            bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorSeparator3
            // 
            bindingNavigatorSeparator3.Name = "bindingNavigatorSeparator3";
            bindingNavigatorSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // bnPhases
            // 
            bnPhases.AddNewItem = null;
            bnPhases.BindingSource = bsPhases;
            bnPhases.CountItem = bindingNavigatorCountItem;
            bnPhases.CountItemFormat = "/ {0}";
            bnPhases.DeleteItem = null;
            bnPhases.Dock = DockStyle.None;
            bnPhases.Items.AddRange(new ToolStripItem[]
            {
                bindingNavigatorMoveFirstItem,
                bindingNavigatorMovePreviousItem,
                bindingNavigatorSeparator,
                bindingNavigatorPositionItem,
                bindingNavigatorCountItem,
                bindingNavigatorSeparator1,
                bindingNavigatorMoveNextItem,
                bindingNavigatorMoveLastItem,
                bindingNavigatorSeparator2,
                bindingNavigatorAddNewItem,
                bindingNavigatorDeleteItem,
                bindingNavigatorEditItem,
                bindingNavigatorSeparator3,
                bindingNavigatorCheckItem
            });
            bnPhases.Location = new System.Drawing.Point(3, 0);
            bnPhases.MoveFirstItem = bindingNavigatorMoveFirstItem;
            bnPhases.MoveLastItem = bindingNavigatorMoveLastItem;
            bnPhases.MoveNextItem = bindingNavigatorMoveNextItem;
            bnPhases.MovePreviousItem = bindingNavigatorMovePreviousItem;
            bnPhases.Name = "bnPhases";
            bnPhases.PositionItem = bindingNavigatorPositionItem;
            bnPhases.Size = new System.Drawing.Size(333, 25);
            bnPhases.TabIndex = 0;
            // 
            // bsPhases
            // 
            bsPhases.DataSource = typeof(JobQualityPhase);
            // 
            // bindingNavigatorDeleteItem
            // 
            bindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorDeleteItem.Enabled = false;
            bindingNavigatorDeleteItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorDeleteItem.Image");
            bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorDeleteItem.Text = "BNBTNDELETEITEM";
            bindingNavigatorDeleteItem.Click += bindingNavigatorDeleteItem_Click;
            // 
            // bindingNavigatorEditItem
            // 
            bindingNavigatorEditItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorEditItem.Enabled = false;
            bindingNavigatorEditItem.Image = Properties.Resources.pencil;
            bindingNavigatorEditItem.Name = "bindingNavigatorEditItem";
            bindingNavigatorEditItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorEditItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorEditItem.Text = "BNBTNEDITITEM";
            bindingNavigatorEditItem.Click += bindingNavigatorEditItem_Click;
            // 
            // bindingNavigatorCheckItem
            // 
            bindingNavigatorCheckItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorCheckItem.Enabled = false;
            bindingNavigatorCheckItem.Image = Properties.Resources.clipboard;
            bindingNavigatorCheckItem.Name = "bindingNavigatorCheckItem";
            bindingNavigatorCheckItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorCheckItem.Text = "BNBTNCHECKITEM";
            bindingNavigatorCheckItem.Click += bindingNavigatorCheckItem_Click;
            // 
            // tscMain
            // 
            tscMain.BottomToolStripPanelVisible = false;
            tscMain.ContentPanel.Controls.Add(dgvPhases);
            tscMain.ContentPanel.Size = new System.Drawing.Size(458, 283);
            tscMain.Dock = DockStyle.Fill;
            tscMain.LeftToolStripPanelVisible = false;
            tscMain.Location = new System.Drawing.Point(0, 0);
            tscMain.Name = "tscMain";
            tscMain.RightToolStripPanelVisible = false;
            tscMain.Size = new System.Drawing.Size(458, 308);
            tscMain.TabIndex = 1;
            tscMain.TopToolStripPanel.Controls.Add(bnPhases);
            // 
            // dgvPhases
            // 
            dgvPhases.AllowUserToAddRows = false;
            dgvPhases.AllowUserToDeleteRows = false;
            dgvPhases.AutoGenerateColumns = false;
            dgvPhases.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPhases.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dgvPhases.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPhases.Columns.AddRange(new DataGridViewColumn[] { dgvtbcName, dgvtbcDescription, dgvtbcTypology });
            dgvPhases.DataSource = bsPhases;
            gridCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = System.Drawing.SystemColors.Window;
            gridCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gridCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gridCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gridCellStyle.WrapMode = DataGridViewTriState.NotSet;
            dgvPhases.DefaultCellStyle = gridCellStyle;
            dgvPhases.Dock = DockStyle.Fill;
            dgvPhases.Location = new System.Drawing.Point(0, 0);
            dgvPhases.MultiSelect = false;
            dgvPhases.Name = "dgvPhases";
            dgvPhases.ReadOnly = true;
            dgvPhases.RowHeadersVisible = false;
            dgvPhases.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPhases.Size = new System.Drawing.Size(458, 283);
            dgvPhases.TabIndex = 0;
            dgvPhases.CellDoubleClick += dgvPhases_CellDoubleClick;
            dgvPhases.SelectionChanged += dgvPhases_SelectionChanged;
            // 
            // dgvtbcName
            // 
            dgvtbcName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvtbcName.DataPropertyName = "Name";
            dgvtbcName.FillWeight = 20F;
            dgvtbcName.HeaderText = "DGVTBCNAME";
            dgvtbcName.Name = "dgvtbcName";
            dgvtbcName.ReadOnly = true;
            // 
            // dgvtbcDescription
            // 
            dgvtbcDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvtbcDescription.DataPropertyName = "Description";
            dgvtbcDescription.FillWeight = 60F;
            dgvtbcDescription.HeaderText = "DGVTBCDESCRIPTION";
            dgvtbcDescription.Name = "dgvtbcDescription";
            dgvtbcDescription.ReadOnly = true;
            // 
            // dgvtbcTypology
            // 
            dgvtbcTypology.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvtbcTypology.DataPropertyName = "TypeDescription";
            dgvtbcTypology.FillWeight = 20F;
            dgvtbcTypology.HeaderText = "DGVTBCTYPOLOGY";
            dgvtbcTypology.Name = "dgvtbcTypology";
            dgvtbcTypology.ReadOnly = true;
            // 
            // ViewPhaseControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tscMain);
            Name = "ViewPhaseControl";
            Size = new System.Drawing.Size(458, 308);
            ((System.ComponentModel.ISupportInitialize)bnPhases).EndInit();
            bnPhases.ResumeLayout(false);
            bnPhases.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bsPhases).EndInit();
            tscMain.ContentPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.PerformLayout();
            tscMain.ResumeLayout(false);
            tscMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPhases).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
