/*
 * A print-options dialog whose checkboxes are seeded from a settings DataTable and from a
 * DALDEREL.ini file in the startup folder. The public Check* properties read and write the
 * checkboxes directly. On Load, the table is applied first and then the ini file's HIDE_COVERS
 * line. The _isLoading flag stops those programmatic changes from running the hide-covers handler,
 * which otherwise asks the user and rewrites the ini file.
 */
using DevExpress.XtraEditors;
using FPOffer.Form;
using FPOffer.Utility;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using FPOffer.Translator;

namespace FPOffer.Form {

    public class XtraForm_QuickSettingsPrint : DevExpress.XtraEditors.XtraForm {

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit_StampaCondizioniGeneraliDiVendita;
        private DevExpress.XtraEditors.CheckEdit checkEdit_StampaTestoFi;
        private DevExpress.XtraEditors.CheckEdit checkEdit_StampaSerie;
        private DevExpress.XtraEditors.CheckEdit checkEdit_StampaCompany;
        private DevExpress.XtraEditors.CheckEdit checkEdit_StampaTestoIn;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Avanti;
        private DevExpress.XtraEditors.CheckEdit checkEdit_FascicolaDocumento;
        private DevExpress.XtraEditors.CheckEdit checkEdit_HideCovers;

        /// <summary>
        /// Table given to the constructor and read only by load(); when it is null or has no rows,
        /// the checkboxes keep their designer defaults.
        /// </summary>
        private DataTable _tabSource = null;
        /// <summary>
        /// True only while the Load handler runs, so checkEdit_HideCovers_CheckedChanged returns
        /// early instead of prompting and writing the ini file.
        /// </summary>
        private bool _isLoading = false;

        /// <summary>
        /// Values set through these properties before the form loads are overwritten by load() when
        /// the table has rows, and CheckHideCover also by a matching ini line.
        /// </summary>
        public bool CheckStampaTestoIn { get { return this.checkEdit_StampaTestoIn.Checked; } set { this.checkEdit_StampaTestoIn.Checked = value; } }
        public bool CheckStampaCompany { get { return this.checkEdit_StampaCompany.Checked; } set { this.checkEdit_StampaCompany.Checked = value; } }
        public bool CheckStampaSerie { get { return this.checkEdit_StampaSerie.Checked; } set { this.checkEdit_StampaSerie.Checked = value; } }
        public bool CheckStampaTestoFi { get { return this.checkEdit_StampaTestoFi.Checked; } set { this.checkEdit_StampaTestoFi.Checked = value; } }
        public bool CheckStampaCondizioniGeneraliDiVendita { get { return this.checkEdit_StampaCondizioniGeneraliDiVendita.Checked; } set { this.checkEdit_StampaCondizioniGeneraliDiVendita.Checked = value; } }
        public bool CheckFascicolaDocumento { get { return this.checkEdit_FascicolaDocumento.Checked; } set { this.checkEdit_FascicolaDocumento.Checked = value; } }
        public bool CheckHideCover { get { return this.checkEdit_HideCovers.Checked; } set { this.checkEdit_HideCovers.Checked = value; } }

        /// <summary>
        /// InitializeComponent must run first so the checkbox fields exist before any property is
        /// used.
        /// </summary>
        public XtraForm_QuickSettingsPrint(DataTable tabSource) {
            this.InitializeComponent();
            this._tabSource = tabSource;
        }

        #region EVENTI

        private void XtraForm_QuickSettingsPrint_Load(object sender, EventArgs e) {

            this._isLoading = true;
            try {

                this.load();
                this.set_checkEdit_HideCovers();

            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            // Reset after the try/catch, which swallows exceptions, so the flag is cleared even
            // when loading fails.
            this._isLoading = false;
        }


        private void load() {
            try {
                // Every row overwrites the same checkboxes, so with several rows the last row's
                // values win. Any value other than the string "0" counts as checked: "1", "2" and
                // DBNull (whose ToString is "") all give true.
                if (this._tabSource != null && this._tabSource.Rows.Count > 0) {
                    foreach (DataRow dr in this._tabSource.Rows) {
                        this.checkEdit_StampaTestoIn.Checked = (dr["StampaTestoIn"].ToString().Equals("0") ? false : true);
                        this.checkEdit_StampaCompany.Checked = (dr["StampaCompany"].ToString().Equals("0") ? false : true);
                        // Forced on whenever the table has rows, whatever the row holds.
                        this.checkEdit_StampaSerie.Checked = true;
                        this.checkEdit_StampaTestoFi.Checked = (dr["StampaTestoFi"].ToString().Equals("0") ? false : true);
                        this.checkEdit_StampaCondizioniGeneraliDiVendita.Checked = (dr["StampaCondizioniGeneraliDiVendita"].ToString().Equals("0") ? false : true);
                        this.checkEdit_FascicolaDocumento.Checked = (dr["Fascicola"].ToString().Equals("0") ? false : true);
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            // Outside the try, so ChiudiAttesa is called whether or not reading the rows threw.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// A line sets the box only if, once upper-cased, it is exactly HIDE_COVERS=1 or
        /// HIDE_COVERS=0, with no spaces. Later matching lines override earlier ones. A missing
        /// file or no match leaves the box unchanged.
        /// </summary>
        private void set_checkEdit_HideCovers() {

            try {

                //get file
                string path = Application.StartupPath + "\\DALDEREL.ini";

                if (File.Exists(path)) {

                    using (StreamReader sr = File.OpenText(path)) {
                        string s = "";
                        while ((s = sr.ReadLine()) != null) {
                            if (s.ToUpper().Equals("HIDE_COVERS=1")) {
                                this.checkEdit_HideCovers.Checked = true;
                            } else if (s.ToUpper().Equals("HIDE_COVERS=0")) {
                                this.checkEdit_HideCovers.Checked = false;
                            }
                        }
                    }
                }

            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Only closes the form. The choices stay in the checkboxes for the caller to read through
        /// the properties. It is also the AcceptButton, so Enter does the same.
        /// </summary>
        private void simpleButton_Avanti_Click(object sender, EventArgs e) {
            try {
                this.Close();
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void checkEdit_HideCovers_CheckedChanged(object sender, EventArgs e) {
            try {

                if (this._isLoading) { return; }

                // Hiding covers unchecks and disables the collate option. Clearing it re-enables
                // that option but does not re-check it.
                this.checkEdit_FascicolaDocumento.Enabled = !this.checkEdit_HideCovers.Checked;
                if (this.checkEdit_HideCovers.Checked) {
                    this.checkEdit_FascicolaDocumento.Checked = false;
                }

                //get file
                string path = Application.StartupPath + "\\DALDEREL.ini";

                /* se non esiste lo creo */
                if (!File.Exists(path)) {

                    // With no file, a Yes answer creates it holding the single line HIDE_COVERS=1.
                    // A No leaves the disk untouched while the checkbox keeps its new state.
                    DialogResult dlgResult = MessageBox.Show(LanguageTranslate.LanguageMessage("ID_MSG_EXP_RTF"), LanguageTranslate.LanguageMessage("ID_Attenzione"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.Yes) {                        
                        using (StreamWriter sw = File.CreateText(path)) {
                            sw.WriteLine("HIDE_COVERS=1");
                        }
                    }
                } else {
                    DialogResult dlgResult = MessageBox.Show(LanguageTranslate.LanguageMessage("ID_MSG_Back"), LanguageTranslate.LanguageMessage("ID_Attenzione"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.Yes) {

                        //cerco se esiste e nel caso in cui esista cambio il valore
                        string sVal = "";

                        // Matching here uses Contains, looser than the exact match in
                        // set_checkEdit_HideCovers. sVal ends up holding the last matching line,
                        // and stays empty when the file has no setting.
                        using (StreamReader sr = File.OpenText(path)) {
                            string s = "";
                            while ((s = sr.ReadLine()) != null) {
                                if (s.ToUpper().Contains("HIDE_COVERS=1")) {
                                    sVal = "HIDE_COVERS=1";
                                } else if (s.ToUpper().Contains("HIDE_COVERS=0")) {
                                    sVal = "HIDE_COVERS=0";
                                }
                            }
                        }

                        // When there is no setting yet, the current state is appended as a new
                        // line.
                        if (sVal.Equals("")) {
                            using (StreamWriter sw = File.AppendText(path)) {
                                if (this.checkEdit_HideCovers.Checked) {
                                    sw.WriteLine("HIDE_COVERS=1");
                                } else {
                                    sw.WriteLine("HIDE_COVERS=0");
                                }
                            }
                        } else {                          
                            // Otherwise every occurrence of the opposite value in the whole text
                            // is swapped. Example: checked, with text "X=1\r\nHIDE_COVERS=0",
                            // gives "X=1\r\nHIDE_COVERS=1".
                            string text = System.IO.File.ReadAllText(path);
                            if (this.checkEdit_HideCovers.Checked) {
                                text = text.Replace("HIDE_COVERS=0", "HIDE_COVERS=1");
                            } else {
                                text = text.Replace("HIDE_COVERS=1", "HIDE_COVERS=0");
                            }
                            System.IO.File.WriteAllText(path, text);
                        }
                    }
                }

            } catch (Exception ex) {
                // I/O or dialog errors are only logged, and the checkbox changes already made
                // remain.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion

        #region METODI GENERATI

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components holds imageCollection1, the image list used by the Avanti button.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Load and CheckedChanged handlers that the logic above depends on. Captions and
        /// layout come from the form's resources.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraForm_QuickSettingsPrint));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEdit_HideCovers = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_FascicolaDocumento = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton_Avanti = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.checkEdit_StampaCondizioniGeneraliDiVendita = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_StampaTestoFi = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_StampaSerie = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_StampaCompany = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_StampaTestoIn = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_HideCovers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_FascicolaDocumento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaCondizioniGeneraliDiVendita.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaTestoFi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaSerie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaTestoIn.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.checkEdit_HideCovers);
            this.groupControl1.Controls.Add(this.checkEdit_FascicolaDocumento);
            this.groupControl1.Controls.Add(this.panelControl1);
            this.groupControl1.Controls.Add(this.checkEdit_StampaCondizioniGeneraliDiVendita);
            this.groupControl1.Controls.Add(this.checkEdit_StampaTestoFi);
            this.groupControl1.Controls.Add(this.checkEdit_StampaSerie);
            this.groupControl1.Controls.Add(this.checkEdit_StampaCompany);
            this.groupControl1.Controls.Add(this.checkEdit_StampaTestoIn);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // checkEdit_HideCovers
            // 
            resources.ApplyResources(this.checkEdit_HideCovers, "checkEdit_HideCovers");
            this.checkEdit_HideCovers.Name = "checkEdit_HideCovers";
            this.checkEdit_HideCovers.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkEdit_HideCovers.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.checkEdit_HideCovers.CheckedChanged += new System.EventHandler(this.checkEdit_HideCovers_CheckedChanged);
            // 
            // checkEdit_FascicolaDocumento
            // 
            resources.ApplyResources(this.checkEdit_FascicolaDocumento, "checkEdit_FascicolaDocumento");
            this.checkEdit_FascicolaDocumento.Name = "checkEdit_FascicolaDocumento";
            this.checkEdit_FascicolaDocumento.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkEdit_FascicolaDocumento.Properties.Caption = resources.GetString("checkEdit_FascicolaDocumento.Properties.Caption");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton_Avanti);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButton_Avanti
            // 
            resources.ApplyResources(this.simpleButton_Avanti, "simpleButton_Avanti");
            this.simpleButton_Avanti.ImageIndex = 0;
            this.simpleButton_Avanti.ImageList = this.imageCollection1;
            this.simpleButton_Avanti.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.simpleButton_Avanti.Name = "simpleButton_Avanti";
            this.simpleButton_Avanti.Click += new System.EventHandler(this.simpleButton_Avanti_Click);
            // 
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Avanti.ICO");
            // 
            // checkEdit_StampaCondizioniGeneraliDiVendita
            // 
            resources.ApplyResources(this.checkEdit_StampaCondizioniGeneraliDiVendita, "checkEdit_StampaCondizioniGeneraliDiVendita");
            this.checkEdit_StampaCondizioniGeneraliDiVendita.Name = "checkEdit_StampaCondizioniGeneraliDiVendita";
            this.checkEdit_StampaCondizioniGeneraliDiVendita.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkEdit_StampaCondizioniGeneraliDiVendita.Properties.Caption = resources.GetString("checkEdit_StampaCondizioniGeneraliDiVendita.Properties.Caption");
            // 
            // checkEdit_StampaTestoFi
            // 
            resources.ApplyResources(this.checkEdit_StampaTestoFi, "checkEdit_StampaTestoFi");
            this.checkEdit_StampaTestoFi.Name = "checkEdit_StampaTestoFi";
            this.checkEdit_StampaTestoFi.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkEdit_StampaTestoFi.Properties.Caption = resources.GetString("checkEdit_StampaTestoFi.Properties.Caption");
            // 
            // checkEdit_StampaSerie
            // 
            resources.ApplyResources(this.checkEdit_StampaSerie, "checkEdit_StampaSerie");
            this.checkEdit_StampaSerie.Name = "checkEdit_StampaSerie";
            this.checkEdit_StampaSerie.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkEdit_StampaSerie.Properties.Caption = resources.GetString("checkEdit_StampaSerie.Properties.Caption");
            // 
            // checkEdit_StampaCompany
            // 
            resources.ApplyResources(this.checkEdit_StampaCompany, "checkEdit_StampaCompany");
            this.checkEdit_StampaCompany.Name = "checkEdit_StampaCompany";
            this.checkEdit_StampaCompany.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkEdit_StampaCompany.Properties.Caption = resources.GetString("checkEdit_StampaCompany.Properties.Caption");
            // 
            // checkEdit_StampaTestoIn
            // 
            resources.ApplyResources(this.checkEdit_StampaTestoIn, "checkEdit_StampaTestoIn");
            this.checkEdit_StampaTestoIn.Name = "checkEdit_StampaTestoIn";
            this.checkEdit_StampaTestoIn.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkEdit_StampaTestoIn.Properties.Caption = resources.GetString("checkEdit_StampaTestoIn.Properties.Caption");
            // 
            // XtraForm_QuickSettingsPrint
            // 
            this.AcceptButton = this.simpleButton_Avanti;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XtraForm_QuickSettingsPrint";
            this.Load += new System.EventHandler(this.XtraForm_QuickSettingsPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_HideCovers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_FascicolaDocumento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaCondizioniGeneraliDiVendita.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaTestoFi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaSerie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_StampaTestoIn.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
