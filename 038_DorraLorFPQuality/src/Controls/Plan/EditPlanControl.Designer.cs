namespace DorraLor.FPQuality.Controls.Plan
{
    partial class EditPlanControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.bUnlink = new System.Windows.Forms.Button();
            this.bLink = new System.Windows.Forms.Button();
            this.lCheckToLink = new System.Windows.Forms.Label();
            this.lCheckLinked = new System.Windows.Forms.Label();
            this.tvCheckToLink = new System.Windows.Forms.TreeView();
            this.tvCheckLinked = new System.Windows.Forms.TreeView();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.bCancel = new System.Windows.Forms.Button();
            this.tbName = new System.Windows.Forms.TextBox();
            this.cbTypology = new System.Windows.Forms.ComboBox();
            this.cOptionDefault = new System.Windows.Forms.CheckBox();
            this.bAccept = new System.Windows.Forms.Button();
            this.tvCheckSeriesToFPPRO = new System.Windows.Forms.TreeView();
            this.gSerie = new System.Windows.Forms.GroupBox();
            this.LSerieLinking = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lDescription = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lName = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lTypology = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox gCheck = new System.Windows.Forms.GroupBox();
            gCheck.SuspendLayout();
            this.gSerie.SuspendLayout();
            this.SuspendLayout();
            // 
            // lDescription
            // 
            lDescription.Location = new System.Drawing.Point(5, 30);
            lDescription.Name = "lDescription";
            lDescription.Size = new System.Drawing.Size(150, 20);
            lDescription.TabIndex = 2;
            lDescription.Text = "LDESCRIPTION";
            lDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lName
            // 
            lName.Location = new System.Drawing.Point(5, 5);
            lName.Name = "lName";
            lName.Size = new System.Drawing.Size(150, 20);
            lName.TabIndex = 0;
            lName.Text = "LNAME";
            lName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lTypology
            // 
            lTypology.Location = new System.Drawing.Point(5, 95);
            lTypology.Name = "lTypology";
            lTypology.Size = new System.Drawing.Size(150, 20);
            lTypology.TabIndex = 4;
            lTypology.Text = "LTYPOLOGY";
            lTypology.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gCheck
            // 
            gCheck.Controls.Add(this.bUnlink);
            gCheck.Controls.Add(this.bLink);
            gCheck.Controls.Add(this.lCheckToLink);
            gCheck.Controls.Add(this.lCheckLinked);
            gCheck.Controls.Add(this.tvCheckToLink);
            gCheck.Controls.Add(this.tvCheckLinked);
            gCheck.Location = new System.Drawing.Point(5, 155);
            gCheck.Name = "gCheck";
            gCheck.Size = new System.Drawing.Size(505, 345);
            gCheck.TabIndex = 9;
            gCheck.TabStop = false;
            gCheck.Text = "GCHECK";
            // 
            // bUnlink
            // 
            this.bUnlink.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.navleft;
            this.bUnlink.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bUnlink.Location = new System.Drawing.Point(235, 210);
            this.bUnlink.Name = "bUnlink";
            this.bUnlink.Size = new System.Drawing.Size(35, 35);
            this.bUnlink.TabIndex = 5;
            this.bUnlink.UseVisualStyleBackColor = true;
            this.bUnlink.Click += new System.EventHandler(this.bUnlink_Click);
            // 
            // bLink
            // 
            this.bLink.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.navright;
            this.bLink.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bLink.Location = new System.Drawing.Point(235, 135);
            this.bLink.Name = "bLink";
            this.bLink.Size = new System.Drawing.Size(35, 35);
            this.bLink.TabIndex = 4;
            this.bLink.UseVisualStyleBackColor = true;
            this.bLink.Click += new System.EventHandler(this.bLink_Click);
            // 
            // lCheckToLink
            // 
            this.lCheckToLink.Location = new System.Drawing.Point(5, 20);
            this.lCheckToLink.Name = "lCheckToLink";
            this.lCheckToLink.Size = new System.Drawing.Size(225, 20);
            this.lCheckToLink.TabIndex = 2;
            this.lCheckToLink.Text = "LCHECKTOLINK";
            this.lCheckToLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lCheckLinked
            // 
            this.lCheckLinked.Location = new System.Drawing.Point(275, 20);
            this.lCheckLinked.Name = "lCheckLinked";
            this.lCheckLinked.Size = new System.Drawing.Size(225, 20);
            this.lCheckLinked.TabIndex = 0;
            this.lCheckLinked.Text = "LCHECKLINKED";
            this.lCheckLinked.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvCheckToLink
            // 
            this.tvCheckToLink.CheckBoxes = true;
            this.tvCheckToLink.FullRowSelect = true;
            this.tvCheckToLink.HideSelection = false;
            this.tvCheckToLink.Location = new System.Drawing.Point(5, 40);
            this.tvCheckToLink.Name = "tvCheckToLink";
            this.tvCheckToLink.ShowNodeToolTips = true;
            this.tvCheckToLink.Size = new System.Drawing.Size(225, 300);
            this.tvCheckToLink.TabIndex = 3;
            this.tvCheckToLink.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCheckToLink_AfterCheck);
            this.tvCheckToLink.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvCheckToLink_BeforeExpand);
            // 
            // tvCheckLinked
            // 
            this.tvCheckLinked.CheckBoxes = true;
            this.tvCheckLinked.FullRowSelect = true;
            this.tvCheckLinked.HideSelection = false;
            this.tvCheckLinked.Location = new System.Drawing.Point(275, 40);
            this.tvCheckLinked.Name = "tvCheckLinked";
            this.tvCheckLinked.ShowNodeToolTips = true;
            this.tvCheckLinked.Size = new System.Drawing.Size(225, 300);
            this.tvCheckLinked.TabIndex = 1;
            this.tvCheckLinked.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCheckLinked_AfterCheck);
            this.tvCheckLinked.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvCheckLinked_BeforeExpand);
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(160, 30);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDescription.Size = new System.Drawing.Size(587, 60);
            this.tbDescription.TabIndex = 3;
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(384, 510);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 8;
            this.bCancel.Text = "BCANCEL";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(160, 5);
            this.tbName.MaxLength = 50;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(587, 20);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // cbTypology
            // 
            this.cbTypology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypology.FormattingEnabled = true;
            this.cbTypology.Location = new System.Drawing.Point(160, 95);
            this.cbTypology.Name = "cbTypology";
            this.cbTypology.Size = new System.Drawing.Size(587, 21);
            this.cbTypology.TabIndex = 5;
            // 
            // cOptionDefault
            // 
            this.cOptionDefault.Location = new System.Drawing.Point(5, 125);
            this.cOptionDefault.Name = "cOptionDefault";
            this.cOptionDefault.Size = new System.Drawing.Size(500, 20);
            this.cOptionDefault.TabIndex = 6;
            this.cOptionDefault.Text = "COPTIONDEFAULT";
            this.cOptionDefault.UseVisualStyleBackColor = true;
            // 
            // bAccept
            // 
            this.bAccept.Enabled = false;
            this.bAccept.Location = new System.Drawing.Point(264, 510);
            this.bAccept.Name = "bAccept";
            this.bAccept.Size = new System.Drawing.Size(75, 23);
            this.bAccept.TabIndex = 10;
            this.bAccept.Text = "BACCEPT";
            this.bAccept.UseVisualStyleBackColor = true;
            this.bAccept.Click += new System.EventHandler(this.bAccept_Click);
            // 
            // tvCheckSeriesToFPPRO
            // 
            this.tvCheckSeriesToFPPRO.CheckBoxes = true;
            this.tvCheckSeriesToFPPRO.FullRowSelect = true;
            this.tvCheckSeriesToFPPRO.HideSelection = false;
            this.tvCheckSeriesToFPPRO.Location = new System.Drawing.Point(6, 39);
            this.tvCheckSeriesToFPPRO.Name = "tvCheckSeriesToFPPRO";
            this.tvCheckSeriesToFPPRO.ShowNodeToolTips = true;
            this.tvCheckSeriesToFPPRO.Size = new System.Drawing.Size(225, 300);
            this.tvCheckSeriesToFPPRO.TabIndex = 11;
            this.tvCheckSeriesToFPPRO.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCheckSeriesToFPPRO_AfterCheck);
            // 
            // gSerie
            // 
            this.gSerie.Controls.Add(this.LSerieLinking);
            this.gSerie.Controls.Add(this.tvCheckSeriesToFPPRO);
            this.gSerie.Location = new System.Drawing.Point(516, 155);
            this.gSerie.Name = "gSerie";
            this.gSerie.Size = new System.Drawing.Size(237, 345);
            this.gSerie.TabIndex = 12;
            this.gSerie.TabStop = false;
            this.gSerie.Text = "GSERIE";
            // 
            // LSerieLinking
            // 
            this.LSerieLinking.Location = new System.Drawing.Point(6, 16);
            this.LSerieLinking.Name = "LSerieLinking";
            this.LSerieLinking.Size = new System.Drawing.Size(203, 20);
            this.LSerieLinking.TabIndex = 12;
            this.LSerieLinking.Text = "LSERIELINKING";
            this.LSerieLinking.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EditPlanControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gSerie);
            this.Controls.Add(this.bAccept);
            this.Controls.Add(gCheck);
            this.Controls.Add(this.cOptionDefault);
            this.Controls.Add(this.cbTypology);
            this.Controls.Add(lTypology);
            this.Controls.Add(this.tbName);
            this.Controls.Add(lName);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(lDescription);
            this.Name = "EditPlanControl";
            this.Size = new System.Drawing.Size(759, 564);
            gCheck.ResumeLayout(false);
            this.gSerie.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.ComboBox cbTypology;
        private System.Windows.Forms.CheckBox cOptionDefault;
        private System.Windows.Forms.TreeView tvCheckLinked;
        private System.Windows.Forms.Label lCheckToLink;
        private System.Windows.Forms.Label lCheckLinked;
        private System.Windows.Forms.TreeView tvCheckToLink;
        private System.Windows.Forms.Button bAccept;
        private System.Windows.Forms.Button bUnlink;
        private System.Windows.Forms.Button bLink;
        private System.Windows.Forms.TreeView tvCheckSeriesToFPPRO;
        private System.Windows.Forms.GroupBox gSerie;
        private System.Windows.Forms.Label LSerieLinking;
    }
}
