namespace FPOffer.Form
{
    partial class ConfigDB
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDB));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_ServerHost = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_UserName = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_Password = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_DBName = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_Port = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_CANCEL = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_TEST = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_OK = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ServerHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_UserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Password.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_DBName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Port.Properties)).BeginInit();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // textEdit_ServerHost
            // 
            resources.ApplyResources(this.textEdit_ServerHost, "textEdit_ServerHost");
            this.textEdit_ServerHost.Name = "textEdit_ServerHost";
            this.textEdit_ServerHost.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit_ServerHost.Properties.Appearance.Font")));
            this.textEdit_ServerHost.Properties.Appearance.Options.UseFont = true;
            // 
            // textEdit_UserName
            // 
            resources.ApplyResources(this.textEdit_UserName, "textEdit_UserName");
            this.textEdit_UserName.Name = "textEdit_UserName";
            this.textEdit_UserName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit_UserName.Properties.Appearance.Font")));
            this.textEdit_UserName.Properties.Appearance.Options.UseFont = true;
            // 
            // textEdit_Password
            // 
            resources.ApplyResources(this.textEdit_Password, "textEdit_Password");
            this.textEdit_Password.Name = "textEdit_Password";
            this.textEdit_Password.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit_Password.Properties.Appearance.Font")));
            this.textEdit_Password.Properties.Appearance.Options.UseFont = true;
            // 
            // textEdit_DBName
            // 
            resources.ApplyResources(this.textEdit_DBName, "textEdit_DBName");
            this.textEdit_DBName.Name = "textEdit_DBName";
            this.textEdit_DBName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit_DBName.Properties.Appearance.Font")));
            this.textEdit_DBName.Properties.Appearance.Options.UseFont = true;
            // 
            // textEdit_Port
            // 
            resources.ApplyResources(this.textEdit_Port, "textEdit_Port");
            this.textEdit_Port.Name = "textEdit_Port";
            this.textEdit_Port.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit_Port.Properties.Appearance.Font")));
            this.textEdit_Port.Properties.Appearance.Options.UseFont = true;
            this.textEdit_Port.Properties.Mask.EditMask = resources.GetString("textEdit_Port.Properties.Mask.EditMask");
            this.textEdit_Port.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_Port.Properties.Mask.MaskType")));
            this.textEdit_Port.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_Port.Properties.Mask.PlaceHolder")));
            this.textEdit_Port.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_Port.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // simpleButton_CANCEL
            // 
            this.simpleButton_CANCEL.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton_CANCEL.Appearance.Font")));
            this.simpleButton_CANCEL.Appearance.Options.UseFont = true;
            this.simpleButton_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButton_CANCEL, "simpleButton_CANCEL");
            this.simpleButton_CANCEL.Name = "simpleButton_CANCEL";
            this.simpleButton_CANCEL.Click += new System.EventHandler(this.simpleButton_CANCEL_Click);
            // 
            // simpleButton_TEST
            // 
            this.simpleButton_TEST.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton_TEST.Appearance.Font")));
            this.simpleButton_TEST.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.simpleButton_TEST, "simpleButton_TEST");
            this.simpleButton_TEST.Name = "simpleButton_TEST";
            this.simpleButton_TEST.Click += new System.EventHandler(this.simpleButton_TEST_Click);
            // 
            // simpleButton_OK
            // 
            this.simpleButton_OK.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton_OK.Appearance.Font")));
            this.simpleButton_OK.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.simpleButton_OK, "simpleButton_OK");
            this.simpleButton_OK.Name = "simpleButton_OK";
            this.simpleButton_OK.Click += new System.EventHandler(this.simpleButton_OK_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("xtraScrollableControl1.Appearance.BackColor")));
            this.xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.Controls.Add(this.textEdit_ServerHost);
            this.xtraScrollableControl1.Controls.Add(this.simpleButton_CANCEL);
            this.xtraScrollableControl1.Controls.Add(this.textEdit_Port);
            this.xtraScrollableControl1.Controls.Add(this.simpleButton_OK);
            this.xtraScrollableControl1.Controls.Add(this.labelControl1);
            this.xtraScrollableControl1.Controls.Add(this.labelControl2);
            this.xtraScrollableControl1.Controls.Add(this.simpleButton_TEST);
            this.xtraScrollableControl1.Controls.Add(this.textEdit_DBName);
            this.xtraScrollableControl1.Controls.Add(this.labelControl6);
            this.xtraScrollableControl1.Controls.Add(this.labelControl3);
            this.xtraScrollableControl1.Controls.Add(this.textEdit_UserName);
            this.xtraScrollableControl1.Controls.Add(this.textEdit_Password);
            this.xtraScrollableControl1.Controls.Add(this.labelControl4);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            // 
            // ConfigDB
            // 
            this.AcceptButton = this.simpleButton_OK;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton_CANCEL;
            this.Controls.Add(this.xtraScrollableControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDB";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ConfigDB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ServerHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_UserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Password.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_DBName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Port.Properties)).EndInit();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit textEdit_ServerHost;
        private DevExpress.XtraEditors.TextEdit textEdit_UserName;
        private DevExpress.XtraEditors.TextEdit textEdit_Password;
        private DevExpress.XtraEditors.TextEdit textEdit_DBName;
        private DevExpress.XtraEditors.TextEdit textEdit_Port;
        private DevExpress.XtraEditors.SimpleButton simpleButton_CANCEL;
        private DevExpress.XtraEditors.SimpleButton simpleButton_TEST;
        private DevExpress.XtraEditors.SimpleButton simpleButton_OK;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
    }
}
