namespace DorraLor.FPQuality.Controls.Check
{
    partial class CheckPropertyControl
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

        private void InitializeComponent()
        {
            this.tbxNonconformitySolution = new System.Windows.Forms.TextBox();
            this.tbxNonconformity = new System.Windows.Forms.TextBox();
            this.pbxStatus = new System.Windows.Forms.PictureBox();
            this.tbxStatus = new System.Windows.Forms.TextBox();
            this.tbxNote = new System.Windows.Forms.TextBox();
            this.tbxSampling = new System.Windows.Forms.TextBox();
            this.tbxUtensilExpiration = new System.Windows.Forms.TextBox();
            this.tbxUtensil = new System.Windows.Forms.TextBox();
            this.tbxDocument = new System.Windows.Forms.TextBox();
            this.btnDocument = new System.Windows.Forms.Button();
            this.tbxAcceptance = new System.Windows.Forms.TextBox();
            this.tbxFeature = new System.Windows.Forms.TextBox();
            this.tbxVerificationDate = new System.Windows.Forms.TextBox();
            this.tbxDescription = new System.Windows.Forms.TextBox();
            this.tbxName = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label lblNonconformitySolution = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblNonconformity = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblStatus = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblNote = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblSampling = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblUtensilExpiration = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblUtensil = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblDocument = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblAcceptance = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblFeature = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblVerificationDate = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblDescription = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxNonconformitySolution
            // 
            this.tbxNonconformitySolution.BackColor = System.Drawing.SystemColors.Window;
            this.tbxNonconformitySolution.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxNonconformitySolution.Location = new System.Drawing.Point(385, 310);
            this.tbxNonconformitySolution.Multiline = true;
            this.tbxNonconformitySolution.Name = "tbxNonconformitySolution";
            this.tbxNonconformitySolution.ReadOnly = true;
            this.tbxNonconformitySolution.Size = new System.Drawing.Size(375, 40);
            this.tbxNonconformitySolution.TabIndex = 24;
            // 
            // lblNonconformitySolution
            // 
            lblNonconformitySolution.Location = new System.Drawing.Point(385, 290);
            lblNonconformitySolution.Name = "lblNonconformitySolution";
            lblNonconformitySolution.Size = new System.Drawing.Size(375, 20);
            lblNonconformitySolution.TabIndex = 23;
            lblNonconformitySolution.Text = "LBLNONCONFORMITYSOLUTION";
            lblNonconformitySolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxNonconformity
            // 
            this.tbxNonconformity.BackColor = System.Drawing.SystemColors.Window;
            this.tbxNonconformity.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxNonconformity.Location = new System.Drawing.Point(0, 310);
            this.tbxNonconformity.Multiline = true;
            this.tbxNonconformity.Name = "tbxNonconformity";
            this.tbxNonconformity.ReadOnly = true;
            this.tbxNonconformity.Size = new System.Drawing.Size(375, 40);
            this.tbxNonconformity.TabIndex = 22;
            // 
            // lblNonconformity
            // 
            lblNonconformity.Location = new System.Drawing.Point(0, 290);
            lblNonconformity.Name = "lblNonconformity";
            lblNonconformity.Size = new System.Drawing.Size(375, 20);
            lblNonconformity.TabIndex = 21;
            lblNonconformity.Text = "LBLNONCONFORMITY";
            lblNonconformity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbxStatus
            // 
            this.pbxStatus.InitialImage = null;
            this.pbxStatus.Location = new System.Drawing.Point(740, 20);
            this.pbxStatus.Name = "pbxStatus";
            this.pbxStatus.Size = new System.Drawing.Size(20, 20);
            this.pbxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxStatus.TabIndex = 65;
            this.pbxStatus.TabStop = false;
            // 
            // lblStatus
            // 
            lblStatus.Location = new System.Drawing.Point(565, 0);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(175, 20);
            lblStatus.TabIndex = 4;
            lblStatus.Text = "LBLSTATUS";
            lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxStatus
            // 
            this.tbxStatus.BackColor = System.Drawing.SystemColors.Window;
            this.tbxStatus.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxStatus.Location = new System.Drawing.Point(565, 20);
            this.tbxStatus.Name = "tbxStatus";
            this.tbxStatus.ReadOnly = true;
            this.tbxStatus.Size = new System.Drawing.Size(175, 20);
            this.tbxStatus.TabIndex = 5;
            this.tbxStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbxNote
            // 
            this.tbxNote.BackColor = System.Drawing.SystemColors.Window;
            this.tbxNote.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxNote.Location = new System.Drawing.Point(0, 375);
            this.tbxNote.Multiline = true;
            this.tbxNote.Name = "tbxNote";
            this.tbxNote.ReadOnly = true;
            this.tbxNote.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxNote.Size = new System.Drawing.Size(760, 55);
            this.tbxNote.TabIndex = 26;
            // 
            // lblNote
            // 
            lblNote.Location = new System.Drawing.Point(0, 355);
            lblNote.Name = "lblNote";
            lblNote.Size = new System.Drawing.Size(760, 20);
            lblNote.TabIndex = 25;
            lblNote.Text = "LBLNOTE";
            lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxSampling
            // 
            this.tbxSampling.BackColor = System.Drawing.SystemColors.Window;
            this.tbxSampling.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxSampling.Location = new System.Drawing.Point(385, 65);
            this.tbxSampling.Multiline = true;
            this.tbxSampling.Name = "tbxSampling";
            this.tbxSampling.ReadOnly = true;
            this.tbxSampling.Size = new System.Drawing.Size(375, 40);
            this.tbxSampling.TabIndex = 9;
            // 
            // lblSampling
            // 
            lblSampling.Location = new System.Drawing.Point(385, 45);
            lblSampling.Name = "lblSampling";
            lblSampling.Size = new System.Drawing.Size(375, 20);
            lblSampling.TabIndex = 8;
            lblSampling.Text = "LBLSAMPLING";
            lblSampling.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxUtensilExpiration
            // 
            this.tbxUtensilExpiration.BackColor = System.Drawing.SystemColors.Window;
            this.tbxUtensilExpiration.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxUtensilExpiration.Location = new System.Drawing.Point(385, 265);
            this.tbxUtensilExpiration.Name = "tbxUtensilExpiration";
            this.tbxUtensilExpiration.ReadOnly = true;
            this.tbxUtensilExpiration.Size = new System.Drawing.Size(375, 20);
            this.tbxUtensilExpiration.TabIndex = 20;
            // 
            // lblUtensilExpiration
            // 
            lblUtensilExpiration.Location = new System.Drawing.Point(385, 245);
            lblUtensilExpiration.Name = "lblUtensilExpiration";
            lblUtensilExpiration.Size = new System.Drawing.Size(375, 20);
            lblUtensilExpiration.TabIndex = 19;
            lblUtensilExpiration.Text = "LBLUTENSILEXPIRATION";
            lblUtensilExpiration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxUtensil
            // 
            this.tbxUtensil.BackColor = System.Drawing.SystemColors.Window;
            this.tbxUtensil.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxUtensil.Location = new System.Drawing.Point(385, 195);
            this.tbxUtensil.Multiline = true;
            this.tbxUtensil.Name = "tbxUtensil";
            this.tbxUtensil.ReadOnly = true;
            this.tbxUtensil.Size = new System.Drawing.Size(375, 45);
            this.tbxUtensil.TabIndex = 18;
            // 
            // lblUtensil
            // 
            lblUtensil.Location = new System.Drawing.Point(385, 175);
            lblUtensil.Name = "lblUtensil";
            lblUtensil.Size = new System.Drawing.Size(375, 20);
            lblUtensil.TabIndex = 17;
            lblUtensil.Text = "LBLUTENSIL";
            lblUtensil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxDocument
            // 
            this.tbxDocument.BackColor = System.Drawing.SystemColors.Window;
            this.tbxDocument.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxDocument.Location = new System.Drawing.Point(0, 195);
            this.tbxDocument.Multiline = true;
            this.tbxDocument.Name = "tbxDocument";
            this.tbxDocument.ReadOnly = true;
            this.tbxDocument.Size = new System.Drawing.Size(375, 67);
            this.tbxDocument.TabIndex = 15;
            // 
            // btnDocument
            // 
            this.btnDocument.Location = new System.Drawing.Point(0, 262);
            this.btnDocument.Margin = new System.Windows.Forms.Padding(0);
            this.btnDocument.Name = "btnDocument";
            this.btnDocument.Size = new System.Drawing.Size(375, 23);
            this.btnDocument.TabIndex = 16;
            this.btnDocument.Text = "BTNDOCUMENT";
            this.btnDocument.UseVisualStyleBackColor = true;
            this.btnDocument.Click += new System.EventHandler(this.btnDocument_Click);
            // 
            // lblDocument
            // 
            lblDocument.Location = new System.Drawing.Point(0, 175);
            lblDocument.Name = "lblDocument";
            lblDocument.Size = new System.Drawing.Size(375, 20);
            lblDocument.TabIndex = 14;
            lblDocument.Text = "LBLDOCUMENT";
            lblDocument.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxAcceptance
            // 
            this.tbxAcceptance.BackColor = System.Drawing.SystemColors.Window;
            this.tbxAcceptance.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxAcceptance.Location = new System.Drawing.Point(385, 130);
            this.tbxAcceptance.Multiline = true;
            this.tbxAcceptance.Name = "tbxAcceptance";
            this.tbxAcceptance.ReadOnly = true;
            this.tbxAcceptance.Size = new System.Drawing.Size(375, 40);
            this.tbxAcceptance.TabIndex = 13;
            // 
            // lblAcceptance
            // 
            lblAcceptance.Location = new System.Drawing.Point(385, 110);
            lblAcceptance.Name = "lblAcceptance";
            lblAcceptance.Size = new System.Drawing.Size(375, 20);
            lblAcceptance.TabIndex = 12;
            lblAcceptance.Text = "LBLACCEPTANCE";
            lblAcceptance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxFeature
            // 
            this.tbxFeature.BackColor = System.Drawing.SystemColors.Window;
            this.tbxFeature.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxFeature.Location = new System.Drawing.Point(0, 130);
            this.tbxFeature.Multiline = true;
            this.tbxFeature.Name = "tbxFeature";
            this.tbxFeature.ReadOnly = true;
            this.tbxFeature.Size = new System.Drawing.Size(375, 40);
            this.tbxFeature.TabIndex = 11;
            // 
            // lblFeature
            // 
            lblFeature.Location = new System.Drawing.Point(0, 110);
            lblFeature.Name = "lblFeature";
            lblFeature.Size = new System.Drawing.Size(375, 20);
            lblFeature.TabIndex = 10;
            lblFeature.Text = "LBLFEATURE";
            lblFeature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxVerificationDate
            // 
            this.tbxVerificationDate.BackColor = System.Drawing.SystemColors.Window;
            this.tbxVerificationDate.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxVerificationDate.Location = new System.Drawing.Point(385, 20);
            this.tbxVerificationDate.Name = "tbxVerificationDate";
            this.tbxVerificationDate.ReadOnly = true;
            this.tbxVerificationDate.Size = new System.Drawing.Size(175, 20);
            this.tbxVerificationDate.TabIndex = 3;
            // 
            // lblVerificationDate
            // 
            lblVerificationDate.Location = new System.Drawing.Point(385, 0);
            lblVerificationDate.Name = "lblVerificationDate";
            lblVerificationDate.Size = new System.Drawing.Size(175, 20);
            lblVerificationDate.TabIndex = 2;
            lblVerificationDate.Text = "LBLVERIFICATION";
            lblVerificationDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxDescription
            // 
            this.tbxDescription.BackColor = System.Drawing.SystemColors.Window;
            this.tbxDescription.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxDescription.Location = new System.Drawing.Point(0, 65);
            this.tbxDescription.Multiline = true;
            this.tbxDescription.Name = "tbxDescription";
            this.tbxDescription.ReadOnly = true;
            this.tbxDescription.Size = new System.Drawing.Size(375, 40);
            this.tbxDescription.TabIndex = 7;
            // 
            // lblDescription
            // 
            lblDescription.Location = new System.Drawing.Point(0, 45);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(375, 20);
            lblDescription.TabIndex = 6;
            lblDescription.Text = "LBLDESCRIPTION";
            lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxName
            // 
            this.tbxName.BackColor = System.Drawing.SystemColors.Window;
            this.tbxName.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxName.Location = new System.Drawing.Point(0, 20);
            this.tbxName.Name = "tbxName";
            this.tbxName.ReadOnly = true;
            this.tbxName.Size = new System.Drawing.Size(375, 20);
            this.tbxName.TabIndex = 1;
            // 
            // lblName
            // 
            lblName.Location = new System.Drawing.Point(0, 0);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(375, 20);
            lblName.TabIndex = 0;
            lblName.Text = "LBLNAME";
            lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckPropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbxNonconformitySolution);
            this.Controls.Add(lblNonconformitySolution);
            this.Controls.Add(this.tbxNonconformity);
            this.Controls.Add(lblNonconformity);
            this.Controls.Add(this.pbxStatus);
            this.Controls.Add(lblStatus);
            this.Controls.Add(this.tbxStatus);
            this.Controls.Add(this.tbxNote);
            this.Controls.Add(lblNote);
            this.Controls.Add(this.tbxSampling);
            this.Controls.Add(lblSampling);
            this.Controls.Add(this.tbxUtensilExpiration);
            this.Controls.Add(lblUtensilExpiration);
            this.Controls.Add(this.tbxUtensil);
            this.Controls.Add(lblUtensil);
            this.Controls.Add(this.tbxDocument);
            this.Controls.Add(this.btnDocument);
            this.Controls.Add(lblDocument);
            this.Controls.Add(this.tbxAcceptance);
            this.Controls.Add(lblAcceptance);
            this.Controls.Add(this.tbxFeature);
            this.Controls.Add(lblFeature);
            this.Controls.Add(this.tbxVerificationDate);
            this.Controls.Add(lblVerificationDate);
            this.Controls.Add(this.tbxDescription);
            this.Controls.Add(lblDescription);
            this.Controls.Add(this.tbxName);
            this.Controls.Add(lblName);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(760, 430);
            this.MinimumSize = new System.Drawing.Size(760, 430);
            this.Name = "HistoryCheckPropertyControl";
            this.Size = new System.Drawing.Size(760, 430);
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbxNonconformitySolution;
        private System.Windows.Forms.TextBox tbxNonconformity;
        private System.Windows.Forms.PictureBox pbxStatus;
        private System.Windows.Forms.TextBox tbxStatus;
        private System.Windows.Forms.TextBox tbxNote;
        private System.Windows.Forms.TextBox tbxSampling;
        private System.Windows.Forms.TextBox tbxUtensilExpiration;
        private System.Windows.Forms.TextBox tbxUtensil;
        private System.Windows.Forms.TextBox tbxDocument;
        private System.Windows.Forms.Button btnDocument;
        private System.Windows.Forms.TextBox tbxAcceptance;
        private System.Windows.Forms.TextBox tbxFeature;
        private System.Windows.Forms.TextBox tbxVerificationDate;
        private System.Windows.Forms.TextBox tbxDescription;
        private System.Windows.Forms.TextBox tbxName;
    }
}
