/*
 * Modal dialog for choosing a profile code within a series given by the caller, with a description
 * and a DXF preview. Load enumerates the database records for the series with first/next calls,
 * stores each as "CODE|description", sorts, and shows only the code part in the combo, in the same
 * order. Each selection change re-splits the stored string, updates SelectedProfileCode and
 * SelectedProfileDescr, and draws root/series/code.DXF into the picture box. OK derives the same
 * two values again, and Cancel clears them but leaves SelectedProfileSerie.
 */
namespace FppUI_cs
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
  using System.IO;
  using System.Text;

  /// <summary>
  /// Descrizione di riepilogo per SelectProfileCode_Form.
  /// </summary>
  public class SelectProfileCode_Form : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button button_Cancel;
    private System.Windows.Forms.Button button_Ok;
    private System.Windows.Forms.PictureBox picture_ProfileDXF;
    private System.Windows.Forms.Label label_ProfileSerie;
    private System.Windows.Forms.TextBox textBox_ProfileSerie;
    private System.Windows.Forms.ComboBox comboBox_ProfileCode;
    private System.Windows.Forms.Label label_ProfileCode;
    private System.Windows.Forms.TextBox textBox_ProfileDescr;

    /// <summary>
    /// Variabile di progettazione necessaria.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Input only: it selects which database codes are listed and which DXF subfolder is used; the
    /// form never changes it.
    /// </summary>
    public string SelectedProfileSerie = "";
    public string SelectedProfileCode  = "";
    public string SelectedProfileDescr = "";

    /// <summary>
    /// Entries are "CODE|description" strings, index-aligned with comboBox_ProfileCode.Items, so a
    /// combo index recovers the description too.
    /// </summary>
    private ArrayList ProfilesCodeDescrList = new ArrayList();
    private FppUI_cs.CSLanguage MyLanguage;
    /// <summary>
    /// Filled once in the constructor and reused for every preview path.
    /// </summary>
    StringBuilder DXFRootPath;


    public SelectProfileCode_Form()
    {
      //
      // Necessario per il supporto di Progettazioni Windows Form
      //
      InitializeComponent();
      MyLanguage = new CSLanguage("fp_pro.msg",true);
      MyLanguage.LoadStrings();
      DXFRootPath = new StringBuilder(256);
      FileMRX.DXF_GetDXFPath(DXFRootPath);

      MyLanguage.CompileDialogStrings(this.Handle);

      this.AcceptButton = this.button_Ok;
    }


    private void SelectProfileCode_Form_Load(object sender, System.EventArgs e)
    {
      this.textBox_ProfileSerie.Text = this.SelectedProfileSerie.ToUpper();
            
      this.comboBox_ProfileCode.Items.Clear();
      
      StringBuilder codeBuffer = new StringBuilder(256);
      StringBuilder descrBuffer = new StringBuilder(256);
      this.ProfilesCodeDescrList.Clear();

      // A positive rc means the buffers hold a record; the same two builders are overwritten on
      // each call, and the loop ends at the first rc of zero or below.
      int rc = Database.dalGet_code_prof_first(this.SelectedProfileSerie,codeBuffer,256,descrBuffer,256);
      while (rc > 0)
      {
        // For example, code "ab12" with description "Frame" is stored as "AB12|Frame".
        this.ProfilesCodeDescrList.Add(codeBuffer.ToString().ToUpper() + "|" + descrBuffer.ToString());
        rc = Database.dalGet_code_prof_next(codeBuffer,256,descrBuffer,256,0);
      }

      // Because the code comes first in each string, sorting orders by code and then by
      // description; the combo is filled afterward so its indices match this list.
      this.ProfilesCodeDescrList.Sort();

      this.comboBox_ProfileCode.BeginUpdate();
      string   code;
      foreach (string s in this.ProfilesCodeDescrList)
      { 
        int paridx = s.IndexOf('|');
        if (paridx >= 0)
        {
          code    = s.Substring(0,paridx).ToUpper().Trim();
        }
        else
        {
          code    = s.ToUpper().Trim();
        }

        this.comboBox_ProfileCode.Items.Add(code);
      }

      this.comboBox_ProfileCode.EndUpdate();

      // Cleared here so the SelectedIndexChanged handler, raised by the selection below, is what
      // fills the description.
      this.textBox_ProfileDescr.Text = "";

      if (this.comboBox_ProfileCode.Items.Count > 0)
      {
        // FindStringExact ignores case and returns -1 when the code is absent; selecting falls
        // back to the first entry, so after Load the Selected* fields describe a listed code, not
        // necessarily the caller's.
        this.comboBox_ProfileCode.SelectedIndex = this.comboBox_ProfileCode.FindStringExact(this.SelectedProfileCode.ToUpper());
        if (this.comboBox_ProfileCode.SelectedIndex < 0)
        {
          this.comboBox_ProfileCode.SelectedIndex = 0;
        }
      }
      return;
    }


    private void button_Ok_Click(object sender, System.EventArgs e)
		{
      this.SelectedProfileCode  = "";
      this.SelectedProfileDescr = "";

      if (this.comboBox_ProfileCode.SelectedIndex >= 0)
      {
        // Works because the combo and ProfilesCodeDescrList were built in the same sorted order.
        string    s = this.ProfilesCodeDescrList[this.comboBox_ProfileCode.SelectedIndex].ToString();
    
        int paridx = s.IndexOf('|');
        if (paridx >= 0)
        {
          this.SelectedProfileCode    = s.Substring(0,paridx).ToUpper().Trim();
          this.SelectedProfileDescr   = s.Substring(paridx+1).Trim();
        }
        else
        {
          this.SelectedProfileCode    = s.ToUpper().Trim();
          this.SelectedProfileDescr   = "";
        }
        
      }

      this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}


		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			// SelectedProfileSerie is kept, so only the code and the description are reset on
			// Cancel.
			this.SelectedProfileCode = "";
      this.SelectedProfileDescr = "";

			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}


		private void comboBox_ProfileCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
      if (this.comboBox_ProfileCode.SelectedIndex < 0) { return; }

      string dxfPath;
      // The handler updates the public result fields on every selection, not only on OK, which is
      // why Cancel clears them again.
      this.SelectedProfileCode  = "";
      this.SelectedProfileDescr = "";

      if (this.comboBox_ProfileCode.SelectedIndex >= 0)
      {
        string    s = this.ProfilesCodeDescrList[this.comboBox_ProfileCode.SelectedIndex].ToString();
    
        int paridx = s.IndexOf('|');
        if (paridx >= 0)
        {
          this.SelectedProfileCode    = s.Substring(0,paridx).ToUpper().Trim();
          this.SelectedProfileDescr   = s.Substring(paridx+1).Trim();
        }
        else
        {
          this.SelectedProfileCode    = s.ToUpper().Trim();
          this.SelectedProfileDescr   = "";
        }
        
      }

      // For example, with series "S1" and code "AB12", the path is the DXF root, then "S1", then
      // "AB12.DXF"; the series is used as passed, without upper-casing.
      dxfPath = Path.Combine(this.DXFRootPath.ToString(),this.SelectedProfileSerie);
      dxfPath = Path.Combine(dxfPath,this.SelectedProfileCode + ".DXF");

      // The rendered image is sized to the picture box, 190 by 190 as laid out.
      this.picture_ProfileDXF.Image = FPProDXFFile.CreateImageFromFile(dxfPath,
                                                                       this.picture_ProfileDXF.Width,
                                                                       this.picture_ProfileDXF.Height,
                                                                       true,
                                                                       false,
                                                                       false,
                                                                       0.0
                                                                      );
      this.textBox_ProfileDescr.Text = this.SelectedProfileDescr;
		}



		/// <summary>
		/// Liberare le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
      this.button_Cancel = new System.Windows.Forms.Button();
      this.button_Ok = new System.Windows.Forms.Button();
      this.picture_ProfileDXF = new System.Windows.Forms.PictureBox();
      this.label_ProfileSerie = new System.Windows.Forms.Label();
      this.textBox_ProfileSerie = new System.Windows.Forms.TextBox();
      this.comboBox_ProfileCode = new System.Windows.Forms.ComboBox();
      this.label_ProfileCode = new System.Windows.Forms.Label();
      this.textBox_ProfileDescr = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.picture_ProfileDXF)).BeginInit();
      this.SuspendLayout();
      // 
      // button_Cancel
      // 
      this.button_Cancel.Location = new System.Drawing.Point(213, 260);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new System.Drawing.Size(100, 30);
      this.button_Cancel.TabIndex = 6;
      this.button_Cancel.Text = "ANNULLA";
      this.button_Cancel.UseVisualStyleBackColor = true;
      this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
      // 
      // button_Ok
      // 
      this.button_Ok.Location = new System.Drawing.Point(82, 260);
      this.button_Ok.Name = "button_Ok";
      this.button_Ok.Size = new System.Drawing.Size(100, 30);
      this.button_Ok.TabIndex = 5;
      this.button_Ok.Text = "IDL_OK";
      this.button_Ok.UseVisualStyleBackColor = true;
      this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
      // 
      // picture_ProfileDXF
      // 
      this.picture_ProfileDXF.Location = new System.Drawing.Point(193, 12);
      this.picture_ProfileDXF.Name = "picture_ProfileDXF";
      this.picture_ProfileDXF.Size = new System.Drawing.Size(190, 190);
      this.picture_ProfileDXF.TabIndex = 12;
      this.picture_ProfileDXF.TabStop = false;
      // 
      // label_ProfileSerie
      // 
      this.label_ProfileSerie.Location = new System.Drawing.Point(12, 50);
      this.label_ProfileSerie.Name = "label_ProfileSerie";
      this.label_ProfileSerie.Size = new System.Drawing.Size(160, 21);
      this.label_ProfileSerie.TabIndex = 0;
      this.label_ProfileSerie.Text = "SERIE_4";
      this.label_ProfileSerie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBox_ProfileSerie
      // 
      this.textBox_ProfileSerie.Enabled = false;
      this.textBox_ProfileSerie.Location = new System.Drawing.Point(12, 74);
      this.textBox_ProfileSerie.Name = "textBox_ProfileSerie";
      this.textBox_ProfileSerie.Size = new System.Drawing.Size(160, 20);
      this.textBox_ProfileSerie.TabIndex = 1;
      // 
      // comboBox_ProfileCode
      // 
      this.comboBox_ProfileCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_ProfileCode.FormattingEnabled = true;
      this.comboBox_ProfileCode.Location = new System.Drawing.Point(12, 143);
      this.comboBox_ProfileCode.Name = "comboBox_ProfileCode";
      this.comboBox_ProfileCode.Size = new System.Drawing.Size(160, 21);
      this.comboBox_ProfileCode.TabIndex = 3;
      this.comboBox_ProfileCode.SelectedIndexChanged += new System.EventHandler(this.comboBox_ProfileCode_SelectedIndexChanged);
      // 
      // label_ProfileCode
      // 
      this.label_ProfileCode.Location = new System.Drawing.Point(12, 119);
      this.label_ProfileCode.Name = "label_ProfileCode";
      this.label_ProfileCode.Size = new System.Drawing.Size(160, 21);
      this.label_ProfileCode.TabIndex = 2;
      this.label_ProfileCode.Text = "CODICE_3";
      this.label_ProfileCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBox_ProfileDescr
      // 
      this.textBox_ProfileDescr.Enabled = false;
      this.textBox_ProfileDescr.Location = new System.Drawing.Point(12, 217);
      this.textBox_ProfileDescr.Name = "textBox_ProfileDescr";
      this.textBox_ProfileDescr.Size = new System.Drawing.Size(371, 20);
      this.textBox_ProfileDescr.TabIndex = 4;
      // 
      // SelectProfileCode_Form
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(395, 302);
      this.Controls.Add(this.textBox_ProfileDescr);
      this.Controls.Add(this.label_ProfileCode);
      this.Controls.Add(this.comboBox_ProfileCode);
      this.Controls.Add(this.textBox_ProfileSerie);
      this.Controls.Add(this.picture_ProfileDXF);
      this.Controls.Add(this.label_ProfileSerie);
      this.Controls.Add(this.button_Cancel);
      this.Controls.Add(this.button_Ok);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Name = "SelectProfileCode_Form";
      this.Text = "SelectProfileCode_Form";
      this.Load += new System.EventHandler(this.SelectProfileCode_Form_Load);
      ((System.ComponentModel.ISupportInitialize)(this.picture_ProfileDXF)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion
	}
}
