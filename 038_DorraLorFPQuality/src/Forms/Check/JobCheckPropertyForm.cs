/*
 * Fixed-size dialog that shows the check's job description in a read-only box above a
 * CheckPropertyControl, which displays the check itself. The constructor builds the controls, runs
 * the translator over the form, and then fills in the data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraLor.FPQuality.Controls.Check;
using DorraLor.FPQuality.DataSources;

namespace DorraLor.FPQuality.Forms.Check
{
    public class JobCheckPropertyForm : Form
    {
        private IContainer components;
        private TextBox tbxCheck;
        private TextBox tbxJob;
        private CheckPropertyControl cpInfo;

        public JobCheckPropertyForm(JobQualityHistoryCheckDataSource check, String rootDocument)
        {
            this.InitializeComponent();
            // Must come after InitializeComponent, because the controls it works on only exist
            // after that call.
            Translator.Run("CHECKPROPERTYFORM_", this, true);
            // There is no null test here, so a check with a null Job throws during construction.
            this.tbxJob.Text = check.Job.FullDescription;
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
            this.tbxJob = new System.Windows.Forms.TextBox();
            this.cpInfo = new CheckPropertyControl();
            System.Windows.Forms.Label lblJob = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            this.cpInfo.Location = new System.Drawing.Point(10, 40);
            this.cpInfo.Margin = new System.Windows.Forms.Padding(0);
            this.cpInfo.MaximumSize = new System.Drawing.Size(760, 430);
            this.cpInfo.MinimumSize = new System.Drawing.Size(760, 430);
            this.cpInfo.Name = "cpInfo";
            this.cpInfo.RootDocument = null;
            this.cpInfo.Size = new System.Drawing.Size(760, 430);
            this.cpInfo.TabIndex = 2;
            // JobCheckPropertyForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 474);
            this.Controls.Add(this.cpInfo);
            this.Controls.Add(this.tbxJob);
            this.Controls.Add(lblJob);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobCheckPropertyForm";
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
