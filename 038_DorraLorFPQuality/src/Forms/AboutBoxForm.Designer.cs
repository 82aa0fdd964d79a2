namespace DorraLor.FPQuality.Forms
{
    partial class AboutBoxForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHardLock = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.LinkLabel();
            this.lblProductTimestamp = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.pbxProduct = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.TableLayoutPanel tlpMain = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Panel pnlProduct = new System.Windows.Forms.Panel();
            tlpMain.SuspendLayout();
            pnlProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Controls.Add(this.lblHardLock, 0, 1);
            tlpMain.Controls.Add(this.lblDescription, 0, 2);
            tlpMain.Controls.Add(pnlProduct, 0, 0);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            tlpMain.Location = new System.Drawing.Point(9, 9);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Size = new System.Drawing.Size(326, 231);
            tlpMain.TabIndex = 1;
            // 
            // lblHardLock
            // 
            this.lblHardLock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHardLock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHardLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHardLock.Location = new System.Drawing.Point(3, 53);
            this.lblHardLock.Margin = new System.Windows.Forms.Padding(3);
            this.lblHardLock.Name = "lblHardLock";
            this.lblHardLock.Size = new System.Drawing.Size(320, 44);
            this.lblHardLock.TabIndex = 1;
            this.lblHardLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDescription
            // 
            this.lblDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Image = global::DorraLor.FPQuality.Properties.Resources.dorralor;
            this.lblDescription.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblDescription.Location = new System.Drawing.Point(3, 103);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(3);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(320, 125);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlProduct
            // 
            pnlProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlProduct.Controls.Add(this.lblProductTimestamp);
            pnlProduct.Controls.Add(this.lblProduct);
            pnlProduct.Controls.Add(this.pbxProduct);
            pnlProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlProduct.Location = new System.Drawing.Point(3, 3);
            pnlProduct.Name = "pnlProduct";
            pnlProduct.Size = new System.Drawing.Size(320, 44);
            pnlProduct.TabIndex = 0;
            // 
            // lblProductTimestamp
            // 
            this.lblProductTimestamp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProductTimestamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductTimestamp.Location = new System.Drawing.Point(42, 25);
            this.lblProductTimestamp.Name = "lblProductTimestamp";
            this.lblProductTimestamp.Size = new System.Drawing.Size(276, 17);
            this.lblProductTimestamp.TabIndex = 1;
            this.lblProductTimestamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProduct
            // 
            this.lblProduct.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.Location = new System.Drawing.Point(42, 0);
            this.lblProduct.Margin = new System.Windows.Forms.Padding(0);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(276, 25);
            this.lblProduct.TabIndex = 0;
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxProduct
            // 
            this.pbxProduct.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbxProduct.ErrorImage = null;
            this.pbxProduct.Image = global::DorraLor.FPQuality.Properties.Resources.fpassembly;
            this.pbxProduct.InitialImage = null;
            this.pbxProduct.Location = new System.Drawing.Point(0, 0);
            this.pbxProduct.Name = "pbxProduct";
            this.pbxProduct.Size = new System.Drawing.Size(42, 42);
            this.pbxProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbxProduct.TabIndex = 0;
            this.pbxProduct.TabStop = false;
            // 
            // AboutBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 249);
            this.Controls.Add(tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxForm";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CAPTION";
            tlpMain.ResumeLayout(false);
            pnlProduct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxProduct)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHardLock;
        private System.Windows.Forms.LinkLabel lblDescription;
        private System.Windows.Forms.Label lblProductTimestamp;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.PictureBox pbxProduct;
    }
}
