namespace WaitIndicator
{
	partial class WaitForm
	{
		private System.Windows.Forms.Integration.ElementHost elementHost1;
		private DorraLor.FpReport.Wpf.CC.CircularProgressBar circularProgressBar1;

		private void InitializeComponent()
		{
			this._lblPage = new System.Windows.Forms.Label();
			this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
			this.circularProgressBar1 = new DorraLor.FpReport.Wpf.CC.CircularProgressBar();
			this.SuspendLayout();
			// 
			// _lblPage
			// 
			this._lblPage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._lblPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblPage.ForeColor = System.Drawing.SystemColors.Window;
			this._lblPage.Location = new System.Drawing.Point(16, 16);
			this._lblPage.Name = "_lblPage";
			this._lblPage.Size = new System.Drawing.Size(405, 49);
			this._lblPage.TabIndex = 1;
			this._lblPage.Text = "Rendering Report...";
			this._lblPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// elementHost1
			// 
			this.elementHost1.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.elementHost1.Location = new System.Drawing.Point(110, 100);
			this.elementHost1.Name = "elementHost1";
			this.elementHost1.Size = new System.Drawing.Size(200, 100);
			this.elementHost1.TabIndex = 2;
			this.elementHost1.Text = "elementHost1";
			this.elementHost1.Child = this.circularProgressBar1;
			// 
			// WaitForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gray;
			this.ClientSize = new System.Drawing.Size(437, 224);
			this.ControlBox = false;
			this.Controls.Add(this.elementHost1);
			this.Controls.Add(this._lblPage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WaitForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rendering Report...";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
