namespace DorraLor.FPQuality.Controls.Reference
{
    partial class ViewDocumentControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewDocumentControl));
            System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
            System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
            System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
            System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            bnDocuments = new System.Windows.Forms.BindingNavigator(components);
            bsDocuments = new System.Windows.Forms.BindingSource(components);
            bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorEditItem = new System.Windows.Forms.ToolStripButton();
            tscMain = new System.Windows.Forms.ToolStripContainer();
            dgvDocuments = new System.Windows.Forms.DataGridView();
            dgvtbcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgvtbcDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)bnDocuments).BeginInit();
            bnDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsDocuments).BeginInit();
            tscMain.ContentPanel.SuspendLayout();
            tscMain.TopToolStripPanel.SuspendLayout();
            tscMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvDocuments).BeginInit();
            SuspendLayout();
            // 
            // bindingNavigatorAddNewItem
            // 
            bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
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
            bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveFirstItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorMoveFirstItem.Image");
            bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveFirstItem.Text = "BNBTNMOVEFIRSTITEM";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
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
            bindingNavigatorPositionItem.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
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
            bindingNavigatorMoveNextItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorMoveNextItem.Image");
            bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveNextItem.Text = "BNBTNMOVENEXTITEM";
            // 
            // bindingNavigatorMoveLastItem
            // 
            bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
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
            // bnDocuments
            // 
            bnDocuments.AddNewItem = null;
            bnDocuments.BindingSource = bsDocuments;
            bnDocuments.CountItem = bindingNavigatorCountItem;
            bnDocuments.CountItemFormat = "/ {0}";
            bnDocuments.DeleteItem = null;
            bnDocuments.Dock = System.Windows.Forms.DockStyle.None;
            bnDocuments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { bindingNavigatorMoveFirstItem, bindingNavigatorMovePreviousItem, bindingNavigatorSeparator, bindingNavigatorPositionItem, bindingNavigatorCountItem, bindingNavigatorSeparator1, bindingNavigatorMoveNextItem, bindingNavigatorMoveLastItem, bindingNavigatorSeparator2, bindingNavigatorAddNewItem, bindingNavigatorDeleteItem, bindingNavigatorEditItem });
            bnDocuments.Location = new System.Drawing.Point(3, 0);
            bnDocuments.MoveFirstItem = bindingNavigatorMoveFirstItem;
            bnDocuments.MoveLastItem = bindingNavigatorMoveLastItem;
            bnDocuments.MoveNextItem = bindingNavigatorMoveNextItem;
            bnDocuments.MovePreviousItem = bindingNavigatorMovePreviousItem;
            bnDocuments.Name = "bnDocuments";
            bnDocuments.PositionItem = bindingNavigatorPositionItem;
            bnDocuments.Size = new System.Drawing.Size(304, 25);
            bnDocuments.TabIndex = 0;
            // 
            // bsDocuments
            // 
            bsDocuments.DataSource = typeof(DLKData.JobQualityDocument);
            // 
            // bindingNavigatorDeleteItem
            // 
            bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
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
            bindingNavigatorEditItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorEditItem.Enabled = false;
            bindingNavigatorEditItem.Image = Properties.Resources.pencil;
            bindingNavigatorEditItem.Name = "bindingNavigatorEditItem";
            bindingNavigatorEditItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorEditItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorEditItem.Text = "BNBTNEDITITEM";
            bindingNavigatorEditItem.Click += bindingNavigatorEditItem_Click;
            // 
            // tscMain
            // 
            // 
            // tscMain.BottomToolStripPanel
            // 
            tscMain.BottomToolStripPanelVisible = false;
            // 
            // tscMain.ContentPanel
            // 
            tscMain.ContentPanel.Controls.Add(dgvDocuments);
            tscMain.ContentPanel.Size = new System.Drawing.Size(458, 283);
            tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tscMain.LeftToolStripPanelVisible = false;
            tscMain.Location = new System.Drawing.Point(0, 0);
            tscMain.Name = "tscMain";
            tscMain.RightToolStripPanelVisible = false;
            tscMain.Size = new System.Drawing.Size(458, 308);
            tscMain.TabIndex = 1;
            // 
            // tscMain.TopToolStripPanel
            // 
            tscMain.TopToolStripPanel.Controls.Add(bnDocuments);
            // 
            // dgvDocuments
            // 
            dgvDocuments.AllowUserToAddRows = false;
            dgvDocuments.AllowUserToDeleteRows = false;
            dgvDocuments.AutoGenerateColumns = false;
            dgvDocuments.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvDocuments.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvtbcName, dgvtbcDescription });
            dgvDocuments.DataSource = bsDocuments;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.NotSet;
            dgvDocuments.DefaultCellStyle = dataGridViewCellStyle;
            dgvDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvDocuments.Location = new System.Drawing.Point(0, 0);
            dgvDocuments.MultiSelect = false;
            dgvDocuments.Name = "dgvDocuments";
            dgvDocuments.ReadOnly = true;
            dgvDocuments.RowHeadersVisible = false;
            dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvDocuments.Size = new System.Drawing.Size(458, 283);
            dgvDocuments.TabIndex = 0;
            dgvDocuments.CellDoubleClick += dgvDocuments_CellDoubleClick;
            dgvDocuments.SelectionChanged += dgvDocuments_SelectionChanged;
            // 
            // dgvtbcName
            // 
            dgvtbcName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvtbcName.DataPropertyName = "Name";
            dgvtbcName.FillWeight = 25F;
            dgvtbcName.HeaderText = "DGVTBCNAME";
            dgvtbcName.Name = "dgvtbcName";
            dgvtbcName.ReadOnly = true;
            // 
            // dgvtbcDescription
            // 
            dgvtbcDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvtbcDescription.DataPropertyName = "Description";
            dgvtbcDescription.FillWeight = 75F;
            dgvtbcDescription.HeaderText = "DGVTBCDESCRIPTION";
            dgvtbcDescription.Name = "dgvtbcDescription";
            dgvtbcDescription.ReadOnly = true;
            // 
            // ViewDocumentControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tscMain);
            Name = "ViewDocumentControl";
            Size = new System.Drawing.Size(458, 308);
            ((System.ComponentModel.ISupportInitialize)bnDocuments).EndInit();
            bnDocuments.ResumeLayout(false);
            bnDocuments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bsDocuments).EndInit();
            tscMain.ContentPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.PerformLayout();
            tscMain.ResumeLayout(false);
            tscMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvDocuments).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingNavigator bnDocuments;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.ToolStripContainer tscMain;
        private System.Windows.Forms.DataGridView dgvDocuments;
        private System.Windows.Forms.BindingSource bsDocuments;
        private System.Windows.Forms.ToolStripButton bindingNavigatorEditItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcDescription;
    }
}
