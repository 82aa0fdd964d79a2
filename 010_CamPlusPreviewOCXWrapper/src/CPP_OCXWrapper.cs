/*
 * Hosts an ActiveX preview control inside a Windows Forms user control, docking it to fill the
 * whole surface and restoring its saved state from embedded resources when constructed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AxCAMplusPreviewLib;

namespace CamPlusPreviewOCXWrapper


{
    public class CPP_OCXWrapper : UserControl
    {

        #region designerInit

        private IContainer components;
        AxCAMplusPreview axCAMplusPreview1;

        public CPP_OCXWrapper()
        {
            InitializeComponent();

        }
  

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not from a finalizer; the
            // base class disposes either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPP_OCXWrapper));
            this.axCAMplusPreview1 = new AxCAMplusPreviewLib.AxCAMplusPreview();
            ((System.ComponentModel.ISupportInitialize)(this.axCAMplusPreview1)).BeginInit();
            this.SuspendLayout();
            // 
            // axCAMplusPreview1
            // 
            this.axCAMplusPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axCAMplusPreview1.Enabled = true;
            this.axCAMplusPreview1.Location = new System.Drawing.Point(0, 0);
            this.axCAMplusPreview1.Name = "axCAMplusPreview1";
            this.axCAMplusPreview1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axCAMplusPreview1.OcxState")));
            this.axCAMplusPreview1.Size = new System.Drawing.Size(300, 300);
            this.axCAMplusPreview1.TabIndex = 0;
            // 
            // CPP_OCXWrapper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axCAMplusPreview1);
            this.Name = "CPP_OCXWrapper";
            this.Size = new System.Drawing.Size(300, 300);
            ((System.ComponentModel.ISupportInitialize)(this.axCAMplusPreview1)).EndInit();
            this.ResumeLayout(false);

        }
    }

#endregion
}
