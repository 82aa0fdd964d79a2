namespace DorraLor.FPQuality.Controls.Check
{
    partial class ViewCheckControl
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
            System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcJobItemTypeDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            bnChecks = new System.Windows.Forms.BindingNavigator(components);
            bsChecks = new System.Windows.Forms.BindingSource(components);
            bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorEditItem = new System.Windows.Forms.ToolStripButton();
            dgvChecks = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)bnChecks).BeginInit();
            bnChecks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsChecks).BeginInit();
            tscMain.ContentPanel.SuspendLayout();
            tscMain.TopToolStripPanel.SuspendLayout();
            tscMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvChecks).BeginInit();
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
            bindingNavigatorAddNewItem.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard;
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
            // bnChecks
            // 
            bnChecks.AddNewItem = null;
            bnChecks.BindingSource = bsChecks;
            bnChecks.CountItem = bindingNavigatorCountItem;
            bnChecks.CountItemFormat = "/ {0}";
            bnChecks.DeleteItem = null;
            bnChecks.Dock = System.Windows.Forms.DockStyle.None;
            bnChecks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { bindingNavigatorMoveFirstItem, bindingNavigatorMovePreviousItem, bindingNavigatorSeparator, bindingNavigatorPositionItem, bindingNavigatorCountItem, bindingNavigatorSeparator1, bindingNavigatorMoveNextItem, bindingNavigatorMoveLastItem, bindingNavigatorSeparator2, bindingNavigatorAddNewItem, bindingNavigatorDeleteItem, bindingNavigatorEditItem });
            bnChecks.Location = new System.Drawing.Point(3, 0);
            bnChecks.MoveFirstItem = bindingNavigatorMoveFirstItem;
            bnChecks.MoveLastItem = bindingNavigatorMoveLastItem;
            bnChecks.MoveNextItem = bindingNavigatorMoveNextItem;
            bnChecks.MovePreviousItem = bindingNavigatorMovePreviousItem;
            bnChecks.Name = "bnChecks";
            bnChecks.PositionItem = bindingNavigatorPositionItem;
            bnChecks.Size = new System.Drawing.Size(304, 25);
            bnChecks.TabIndex = 0;
            // 
            // bsChecks
            // 
            bsChecks.DataSource = typeof(DLKData.IJobQualityProductionCheck);
            // 
            // tscMain
            // 
            tscMain.BottomToolStripPanelVisible = false;
            // 
            // tscMain.ContentPanel
            // 
            tscMain.ContentPanel.Controls.Add(dgvChecks);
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
            tscMain.TopToolStripPanel.Controls.Add(bnChecks);
            // 
            // dgvChecks
            // 
            dgvChecks.AllowUserToAddRows = false;
            dgvChecks.AllowUserToDeleteRows = false;
            dgvChecks.AutoGenerateColumns = false;
            dgvChecks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvChecks.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            dgvChecks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvChecks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvtbcName, dgvtbcDescription, dgvtbcJobItemTypeDescription, dgvtbcPosition });
            dgvChecks.DataSource = bsChecks;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvChecks.DefaultCellStyle = dataGridViewCellStyle;
            dgvChecks.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvChecks.Location = new System.Drawing.Point(0, 0);
            dgvChecks.MultiSelect = false;
            dgvChecks.Name = "dgvChecks";
            dgvChecks.ReadOnly = true;
            dgvChecks.RowHeadersVisible = false;
            dgvChecks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvChecks.Size = new System.Drawing.Size(458, 283);
            dgvChecks.TabIndex = 0;
            dgvChecks.CellDoubleClick += dgvChecks_CellDoubleClick;
            dgvChecks.SelectionChanged += dgvChecks_SelectionChanged;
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
            // dgvtbcJobItemTypeDescription
            // 
            dgvtbcJobItemTypeDescription.DataPropertyName = "JobItemTypeDescription";
            dgvtbcJobItemTypeDescription.HeaderText = "DGVTBCJOBITEMTYPEDESCRIPTION";
            dgvtbcJobItemTypeDescription.Name = "dgvtbcJobItemTypeDescription";
            dgvtbcJobItemTypeDescription.ReadOnly = true;
            // 
            // dgvtbcPosition
            // 
            dgvtbcPosition.DataPropertyName = "Position";
            dgvtbcPosition.HeaderText = "DGVTBCPOSITION";
            dgvtbcPosition.Name = "dgvtbcPosition";
            dgvtbcPosition.ReadOnly = true;
            // 
            // ViewCheckControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tscMain);
            Name = "ViewCheckControl";
            Size = new System.Drawing.Size(458, 308);
            ((System.ComponentModel.ISupportInitialize)bnChecks).EndInit();
            bnChecks.ResumeLayout(false);
            bnChecks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bsChecks).EndInit();
            tscMain.ContentPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.PerformLayout();
            tscMain.ResumeLayout(false);
            tscMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvChecks).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingNavigator bnChecks;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorEditItem;
        private System.Windows.Forms.DataGridView dgvChecks;
        private System.Windows.Forms.BindingSource bsChecks;
    }
}
