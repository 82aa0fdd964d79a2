namespace DorraLor.FPQuality.Controls.Conformity
{
    partial class ViewNonconformitySolutionControl
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripContainer tscMain = new System.Windows.Forms.ToolStripContainer();
            System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            bnSolutions = new System.Windows.Forms.BindingNavigator(components);
            bsSolutions = new System.Windows.Forms.BindingSource(components);
            bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorEditItem = new System.Windows.Forms.ToolStripButton();
            dgvSolutions = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)bnSolutions).BeginInit();
            bnSolutions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsSolutions).BeginInit();
            tscMain.ContentPanel.SuspendLayout();
            tscMain.TopToolStripPanel.SuspendLayout();
            tscMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSolutions).BeginInit();
            SuspendLayout();
            // 
            // bindingNavigatorCountItem
            // 
            bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            bindingNavigatorCountItem.Size = new System.Drawing.Size(29, 22);
            bindingNavigatorCountItem.Text = "/ {0}";
            bindingNavigatorCountItem.ToolTipText = "BNLBLCOUNTITEM";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveFirstItem.Image = global::DorraLor.FPQuality.Properties.Resources.navleft;
            bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveFirstItem.Text = "BNBTNMOVEFIRSTITEM";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMovePreviousItem.Image = global::DorraLor.FPQuality.Properties.Resources.navleft;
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
            bindingNavigatorPositionItem.ToolTipText = "BNTBXPOSITIONITEM";
            // 
            // bindingNavigatorSeparator1
            // 
            bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveNextItem.Image = global::DorraLor.FPQuality.Properties.Resources.navright;
            bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveNextItem.Text = "BNBTNMOVENEXTITEM";
            // 
            // bindingNavigatorMoveLastItem
            // 
            bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveLastItem.Image = global::DorraLor.FPQuality.Properties.Resources.navright;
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
            // bindingNavigatorAddNewItem
            // 
            bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorAddNewItem.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_check;
            bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorAddNewItem.Text = "BNBTNADDNEWITEM";
            bindingNavigatorAddNewItem.Click += bindingNavigatorAddNewItem_Click;
            // 
            // bindingNavigatorDeleteItem
            // 
            bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorDeleteItem.Enabled = false;
            bindingNavigatorDeleteItem.Image = global::DorraLor.FPQuality.Properties.Resources.error;
            bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorDeleteItem.Text = "BNBTNDELETEITEM";
            bindingNavigatorDeleteItem.Click += bindingNavigatorDeleteItem_Click;
            // 
            // bindingNavigatorEditItem
            // 
            bindingNavigatorEditItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorEditItem.Enabled = false;
            bindingNavigatorEditItem.Image = global::DorraLor.FPQuality.Properties.Resources.pencil;
            bindingNavigatorEditItem.Name = "bindingNavigatorEditItem";
            bindingNavigatorEditItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorEditItem.Text = "BNBTNEDITITEM";
            bindingNavigatorEditItem.Click += bindingNavigatorEditItem_Click;
            // 
            // bnSolutions
            // 
            bnSolutions.AddNewItem = null;
            bnSolutions.BindingSource = bsSolutions;
            bnSolutions.CountItem = bindingNavigatorCountItem;
            bnSolutions.CountItemFormat = "/ {0}";
            bnSolutions.DeleteItem = null;
            bnSolutions.Dock = System.Windows.Forms.DockStyle.None;
            bnSolutions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { bindingNavigatorMoveFirstItem, bindingNavigatorMovePreviousItem, bindingNavigatorSeparator, bindingNavigatorPositionItem, bindingNavigatorCountItem, bindingNavigatorSeparator1, bindingNavigatorMoveNextItem, bindingNavigatorMoveLastItem, bindingNavigatorSeparator2, bindingNavigatorAddNewItem, bindingNavigatorDeleteItem, bindingNavigatorEditItem });
            bnSolutions.Location = new System.Drawing.Point(3, 0);
            bnSolutions.MoveFirstItem = bindingNavigatorMoveFirstItem;
            bnSolutions.MoveLastItem = bindingNavigatorMoveLastItem;
            bnSolutions.MoveNextItem = bindingNavigatorMoveNextItem;
            bnSolutions.MovePreviousItem = bindingNavigatorMovePreviousItem;
            bnSolutions.Name = "bnSolutions";
            bnSolutions.PositionItem = bindingNavigatorPositionItem;
            bnSolutions.Size = new System.Drawing.Size(304, 25);
            bnSolutions.TabIndex = 0;
            // 
            // bsSolutions
            // 
            bsSolutions.DataSource = typeof(DLKData.IJobQualityProductionNonconformitySolution);
            // 
            // tscMain
            // 
            tscMain.BottomToolStripPanelVisible = false;
            // 
            // tscMain.ContentPanel
            // 
            tscMain.ContentPanel.Controls.Add(dgvSolutions);
            tscMain.ContentPanel.Size = new System.Drawing.Size(458, 283);
            tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tscMain.LeftToolStripPanelVisible = false;
            tscMain.Location = new System.Drawing.Point(0, 0);
            tscMain.Name = "tscMain";
            tscMain.RightToolStripPanelVisible = false;
            tscMain.Size = new System.Drawing.Size(458, 308);
            tscMain.TabIndex = 0;
            // 
            // tscMain.TopToolStripPanel
            // 
            tscMain.TopToolStripPanel.Controls.Add(bnSolutions);
            // 
            // dgvSolutions
            // 
            dgvSolutions.AllowUserToAddRows = false;
            dgvSolutions.AllowUserToDeleteRows = false;
            dgvSolutions.AutoGenerateColumns = false;
            dgvSolutions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvSolutions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            dgvSolutions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSolutions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvtbcName, dgvtbcDescription });
            dgvSolutions.DataSource = bsSolutions;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvSolutions.DefaultCellStyle = dataGridViewCellStyle;
            dgvSolutions.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvSolutions.Location = new System.Drawing.Point(0, 0);
            dgvSolutions.MultiSelect = false;
            dgvSolutions.Name = "dgvSolutions";
            dgvSolutions.ReadOnly = true;
            dgvSolutions.RowHeadersVisible = false;
            dgvSolutions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvSolutions.Size = new System.Drawing.Size(458, 283);
            dgvSolutions.TabIndex = 0;
            dgvSolutions.CellDoubleClick += dgvSolutions_CellDoubleClick;
            dgvSolutions.SelectionChanged += dgvSolutions_SelectionChanged;
            // 
            // dgvtbcName
            // 
            dgvtbcName.DataPropertyName = "Name";
            dgvtbcName.HeaderText = "DGVTBCNAME";
            dgvtbcName.Name = "dgvtbcName";
            dgvtbcName.ReadOnly = true;
            // 
            // dgvtbcDescription
            // 
            dgvtbcDescription.DataPropertyName = "Description";
            dgvtbcDescription.HeaderText = "DGVTBCDESCRIPTION";
            dgvtbcDescription.Name = "dgvtbcDescription";
            dgvtbcDescription.ReadOnly = true;
            // 
            // ViewNonconformitySolutionControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tscMain);
            Name = "ViewNonconformitySolutionControl";
            Size = new System.Drawing.Size(458, 308);
            ((System.ComponentModel.ISupportInitialize)bnSolutions).EndInit();
            bnSolutions.ResumeLayout(false);
            bnSolutions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bsSolutions).EndInit();
            tscMain.ContentPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.PerformLayout();
            tscMain.ResumeLayout(false);
            tscMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSolutions).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingNavigator bnSolutions;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorEditItem;
        private System.Windows.Forms.DataGridView dgvSolutions;
        private System.Windows.Forms.BindingSource bsSolutions;
    }
}
