using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraLor.FPQuality.Controls.Check;
using DorraLor.FPQuality.DataSources;

namespace DorraLor.FPQuality.Forms.Check
{
    public class JobItemInfoHistoryCheckPropertyForm : Form
    {
        private IContainer components;
        private TextBox tbxCheck;
        private TextBox tbxJobItemInfo;
        private TextBox tbxJobItem;
        private TextBox tbxJob;
        private CheckPropertyControl cpInfo;

        /// <summary>
        /// Same steps as the job-only dialog, plus two more rows for the job item. Any part missing
        /// from the check leaves its box empty.
        /// </summary>
        public JobItemInfoHistoryCheckPropertyForm(JobQualityHistoryCheckDataSource check, String rootDocument)
        {
            this.InitializeComponent();
            Translator.Run("CHECKPROPERTYFORM_", this, true);
            // When Job is null, the box keeps no text instead of throwing.
            if (check.Job != null)
                this.tbxJob.Text = check.Job.FullDescription;
            if (check.JobItemInfo != null)
            {
                this.tbxJobItem.Text = check.JobItemInfo.FullDescription;
                // Shows the quantity, the length and height, and Area divided by 1,000,000 with
                // one decimal. {4} is the translated CHECKPROPERTYFORM_LABELSUM text. For example,
                // Quantity 3, Length 1200, Height 800 and Area 960000 give "3 x [1200 x 800 (1.0
                // <label>)]", because 0.96 rounds to 1.0 under F1.
                this.tbxJobItemInfo.Text = String.Format("{0} x [{1} x {2} ({3:F1} {4})]", check.JobItemInfo.Quantity, check.JobItemInfo.Length, check.JobItemInfo.Height, (check.JobItemInfo.Area / 1000000D), Translator.Run("CHECKPROPERTYFORM_LABELSUM"));
            }
            this.cpInfo.RootDocument = rootDocument;
            this.cpInfo.Check = check;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbxCheck = new System.Windows.Forms.TextBox();
            this.tbxJobItemInfo = new System.Windows.Forms.TextBox();
            this.tbxJobItem = new System.Windows.Forms.TextBox();
            this.tbxJob = new System.Windows.Forms.TextBox();
            this.cpInfo = new CheckPropertyControl();
            System.Windows.Forms.Label lblJobItemInfo = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblJobItem = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblJob = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // lblJobItemInfo
            lblJobItemInfo.Location = new System.Drawing.Point(10, 50);
            lblJobItemInfo.Name = "lblJobItemInfo";
            lblJobItemInfo.Size = new System.Drawing.Size(140, 20);
            lblJobItemInfo.TabIndex = 4;
            lblJobItemInfo.Text = "LBLJOBITEMINFO";
            lblJobItemInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblJobItem
            lblJobItem.Location = new System.Drawing.Point(10, 30);
            lblJobItem.Name = "lblJobItem";
            lblJobItem.Size = new System.Drawing.Size(140, 20);
            lblJobItem.TabIndex = 2;
            lblJobItem.Text = "LBLJOBITEM";
            lblJobItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblJob
            lblJob.Location = new System.Drawing.Point(10, 10);
            lblJob.Name = "lblJob";
            lblJob.Size = new System.Drawing.Size(140, 20);
            lblJob.TabIndex = 0;
            lblJob.Text = "LBLJOB";
            lblJob.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // tbxCheck
            this.tbxCheck.BackColor = System.Drawing.SystemColors.Window;
            this.tbxCheck.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxCheck.Location = new System.Drawing.Point(0, 0);
            this.tbxCheck.Margin = new System.Windows.Forms.Padding(0);
            this.tbxCheck.Name = "tbxCheck";
            this.tbxCheck.ReadOnly = true;
            this.tbxCheck.Size = new System.Drawing.Size(514, 20);
            this.tbxCheck.TabIndex = 1;
            // tbxJobItemInfo
            this.tbxJobItemInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tbxJobItemInfo.Location = new System.Drawing.Point(150, 50);
            this.tbxJobItemInfo.Name = "tbxJobItemInfo";
            this.tbxJobItemInfo.ReadOnly = true;
            this.tbxJobItemInfo.Size = new System.Drawing.Size(620, 20);
            this.tbxJobItemInfo.TabIndex = 5;
            this.tbxJobItemInfo.TabStop = false;
            // tbxJobItem
            this.tbxJobItem.BackColor = System.Drawing.SystemColors.Window;
            this.tbxJobItem.Location = new System.Drawing.Point(150, 30);
            this.tbxJobItem.Name = "tbxJobItem";
            this.tbxJobItem.ReadOnly = true;
            this.tbxJobItem.Size = new System.Drawing.Size(620, 20);
            this.tbxJobItem.TabIndex = 3;
            this.tbxJobItem.TabStop = false;
            // tbxJob
            this.tbxJob.BackColor = System.Drawing.SystemColors.Window;
            this.tbxJob.Location = new System.Drawing.Point(150, 10);
            this.tbxJob.Name = "tbxJob";
            this.tbxJob.ReadOnly = true;
            this.tbxJob.Size = new System.Drawing.Size(620, 20);
            this.tbxJob.TabIndex = 1;
            this.tbxJob.TabStop = false;
            // cpInfo
            this.cpInfo.Check = null;
            this.cpInfo.Location = new System.Drawing.Point(10, 80);
            this.cpInfo.Margin = new System.Windows.Forms.Padding(0);
            this.cpInfo.MaximumSize = new System.Drawing.Size(760, 430);
            this.cpInfo.MinimumSize = new System.Drawing.Size(760, 430);
            this.cpInfo.Name = "cpInfo";
            this.cpInfo.RootDocument = null;
            this.cpInfo.Size = new System.Drawing.Size(760, 430);
            this.cpInfo.TabIndex = 6;
            // JobItemInfoHistoryCheckPropertyForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 514);
            this.Controls.Add(this.cpInfo);
            this.Controls.Add(this.tbxJobItemInfo);
            this.Controls.Add(lblJobItemInfo);
            this.Controls.Add(this.tbxJobItem);
            this.Controls.Add(lblJobItem);
            this.Controls.Add(this.tbxJob);
            this.Controls.Add(lblJob);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobItemInfoHistoryCheckPropertyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAPTION";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
