namespace DorraLor.FPQuality.Controls.Check
{
    partial class ViewCheckPlanReportControl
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
            this.rvJobPlan = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rvJobPlan
            // 
            this.rvJobPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rvJobPlan.LocalReport.ReportPath = "";
            this.rvJobPlan.Location = new System.Drawing.Point(0, 0);
            this.rvJobPlan.Name = "rvJobPlan";
            this.rvJobPlan.ShowBackButton = false;
            this.rvJobPlan.ShowCredentialPrompts = false;
            this.rvJobPlan.ShowDocumentMapButton = false;
            this.rvJobPlan.ShowFindControls = false;
            this.rvJobPlan.ShowParameterPrompts = false;
            this.rvJobPlan.ShowPromptAreaButton = false;
            this.rvJobPlan.Size = new System.Drawing.Size(558, 384);
            this.rvJobPlan.TabIndex = 0;
            this.rvJobPlan.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // ViewCheckPlanReportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rvJobPlan);
            this.Name = "PrintJobPlanControl";
            this.Size = new System.Drawing.Size(558, 384);
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer rvJobPlan;
    }
}
