/*
 * Modal dialog for picking a parameter name from a machine's Parameters.txt and entering a value
 * for it. Load reads each line as a whole name, adds the caller's preset name if the file lacks
 * it, sorts, and fills the combo so that ParametersList and the combo items share indices. The
 * preset value is shown only when the preset name is selected. Changing the selection clears the
 * value box, and OK returns the chosen name with an upper-cased, trimmed value.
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
  /// Descrizione di riepilogo per SelectParameter_Form.
  /// </summary>
  public class SelectParameter_Form : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button button_Cancel;
    private System.Windows.Forms.Button button_Ok;
    private System.Windows.Forms.ComboBox comboBox_Parameter;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBox_Value;

    /// <summary>
    /// Variabile di progettazione necessaria.
    /// </summary>
    private System.ComponentModel.Container components = null;
    public string  SelectedParameterName  = "";
    public string  SelectedParameterValue = "";
    public string  SelectedMachine = "";

    /// <summary>
    /// Stays null when no machine is set; File.Exists(null) is false, so neither the file lines nor
    /// the preset name are loaded.
    /// </summary>
    private string  ParametersFile;
    /// <summary>
    /// Index-aligned with comboBox_Parameter.Items; OK reads the name from here by SelectedIndex.
    /// </summary>
    private ArrayList ParametersList = new ArrayList();
    private FppUI_cs.CSLanguage MyLanguage;


    public SelectParameter_Form()
    {
      //
      // Necessario per il supporto di Progettazioni Windows Form
      //
      InitializeComponent();
      MyLanguage = new CSLanguage("fp_pro.msg",true);
      MyLanguage.LoadStrings();

      MyLanguage.CompileDialogStrings(this.Handle);

      this.AcceptButton = this.button_Ok;
    }

    private void SelectParameter_Form_Load(object sender, System.EventArgs e)
    {
      this.comboBox_Parameter.Items.Clear();

      if (this.SelectedMachine.Length > 0)
      {
        StringBuilder MachinesPath = new StringBuilder(256);
        FileMRX.PVC_GetMachinesRootPath(MachinesPath);
        this.ParametersFile = Path.Combine(MachinesPath.ToString(),this.SelectedMachine);
        this.ParametersFile = Path.Combine(this.ParametersFile,"Parameters.txt");
      }

      
      if (File.Exists(this.ParametersFile))
      {
        this.ParametersList.Clear();

        string line;
        StreamReader sr = new StreamReader(this.ParametersFile);
        while ((line = sr.ReadLine()) != null) 
        {
          this.ParametersList.Add(line);
        }
        sr.Close();

        // The comparison is exact and case-sensitive, so a preset "speed" is added even when the
        // file has "SPEED", and both then appear in the list.
        if ((this.SelectedParameterName.Length > 0) && (! this.ParametersList.Contains(this.SelectedParameterName)))
        {
          this.ParametersList.Add(this.SelectedParameterName);
        }

        // Sorting after the insertion places the added name in order while keeping the list and
        // the combo aligned.
        this.ParametersList.Sort();

        this.comboBox_Parameter.BeginUpdate();
        foreach (string s in this.ParametersList)
        {
          this.comboBox_Parameter.Items.Add(s);
        }

        this.comboBox_Parameter.EndUpdate();
      }

      if ((this.comboBox_Parameter.Items.Count > 0) && (this.ParametersList.Contains(this.SelectedParameterName)))
      {
        // Setting SelectedIndex raises SelectedIndexChanged, which clears textBox_Value, so the
        // preset value has to be written after this line or it would be erased.
        this.comboBox_Parameter.SelectedIndex = this.ParametersList.IndexOf(this.SelectedParameterName);
        this.textBox_Value.Text = this.SelectedParameterValue;
      }

    }

    private void comboBox_Parameter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
      // SelectedIndex is -1 when nothing is selected, and the value box is left as it is.
      if (this.comboBox_Parameter.SelectedIndex < 0) { return; }
      
      // Any pick by the user starts with an empty value, so a value typed for one parameter is not
      // carried over to another.
      this.textBox_Value.Text = "";
		}


    private void button_Ok_Click(object sender, System.EventArgs e)
		{
      this.SelectedParameterName  = "";
      this.SelectedParameterValue = "";

      if (this.comboBox_Parameter.SelectedIndex >= 0)
      {
        // The name comes from ParametersList rather than the combo text, which is identical
        // because the combo was filled from the same list.
        this.SelectedParameterName  = this.ParametersList[this.comboBox_Parameter.SelectedIndex].ToString();
        // For example, " 12.5mm " becomes "12.5MM".
        this.SelectedParameterValue = this.textBox_Value.Text.ToUpper().Trim();
      }

      this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}


		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.SelectedParameterName  = "";
      this.SelectedParameterValue = "";

			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
      this.comboBox_Parameter = new System.Windows.Forms.ComboBox();
      this.button_Cancel = new System.Windows.Forms.Button();
      this.button_Ok = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.textBox_Value = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // comboBox_Parameter
      // 
      this.comboBox_Parameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_Parameter.FormattingEnabled = true;
      this.comboBox_Parameter.Location = new System.Drawing.Point(10, 25);
      this.comboBox_Parameter.Name = "comboBox_Parameter";
      this.comboBox_Parameter.Size = new System.Drawing.Size(400, 21);
      this.comboBox_Parameter.TabIndex = 9;
      this.comboBox_Parameter.SelectedIndexChanged += new System.EventHandler(this.comboBox_Parameter_SelectedIndexChanged);
      // 
      // button_Cancel
      // 
      this.button_Cancel.Location = new System.Drawing.Point(226, 124);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new System.Drawing.Size(100, 30);
      this.button_Cancel.TabIndex = 11;
      this.button_Cancel.Text = "ANNULLA";
      this.button_Cancel.UseVisualStyleBackColor = true;
      this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
      // 
      // button_Ok
      // 
      this.button_Ok.Location = new System.Drawing.Point(95, 124);
      this.button_Ok.Name = "button_Ok";
      this.button_Ok.Size = new System.Drawing.Size(100, 30);
      this.button_Ok.TabIndex = 10;
      this.button_Ok.Text = "IDL_OK";
      this.button_Ok.UseVisualStyleBackColor = true;
      this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(10, 59);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(256, 13);
      this.label2.TabIndex = 14;
      this.label2.Text = "VALORE_4";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(10, 8);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(400, 13);
      this.label1.TabIndex = 13;
      this.label1.Text = "PARAMETRO_2";
      // 
      // textBox_Value
      // 
      this.textBox_Value.Location = new System.Drawing.Point(10, 76);
      this.textBox_Value.Name = "textBox_Value";
      this.textBox_Value.Size = new System.Drawing.Size(256, 20);
      this.textBox_Value.TabIndex = 12;
      // 
      // SelectParameter_Form
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(421, 173);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.textBox_Value);
      this.Controls.Add(this.comboBox_Parameter);
      this.Controls.Add(this.button_Cancel);
      this.Controls.Add(this.button_Ok);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Name = "SelectParameter_Form";
      this.Text = "SelectParameter_Form";
      this.Load += new System.EventHandler(this.SelectParameter_Form_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion
	}
}
