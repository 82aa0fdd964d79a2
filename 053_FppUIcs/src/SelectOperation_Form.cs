/*
 * Modal dialog that lists the operations defined for one machine and returns the name and
 * description of the chosen one. Load builds the path
 * machines-root/SelectedMachine/Operations.txt, reads every line, and sorts the raw lines. It then
 * splits each line at its first '|' into an upper-cased name and a description, filling the combo
 * box and two parallel lists in the same order. OK maps the combo's SelectedIndex straight into
 * those lists, and Cancel clears both outputs.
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
  /// Descrizione di riepilogo per SelectOperation_Form.
  /// </summary>
  public class SelectOperation_Form : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button button_Cancel;
    private System.Windows.Forms.Button button_Ok;
    private System.Windows.Forms.ComboBox comboBox_Operation;

    /// <summary>
    /// Variabile di progettazione necessaria.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Set by the caller to preselect an entry; the match is made on the upper-cased value, so
    /// "drill" preselects a line named "DRILL".
    /// </summary>
    public string  SelectedOperationName  = "";
    public string  SelectedOperationDescr = "";
    public string  SelectedMachine = "";

    /// <summary>
    /// Left null when SelectedMachine is empty; File.Exists returns false for null, so the combo
    /// stays empty in that case.
    /// </summary>
    private string  OperationsFile;
    private ArrayList OperationsList      = new ArrayList();
    /// <summary>
    /// OperationsNameList and OperationsDescrList are index-aligned with comboBox_Operation.Items,
    /// which lets a combo index read both lists directly.
    /// </summary>
    private ArrayList OperationsNameList  = new ArrayList();
    private ArrayList OperationsDescrList = new ArrayList();
    private FppUI_cs.CSLanguage MyLanguage;


    public SelectOperation_Form()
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


    private void SelectOperation_Form_Load(object sender, System.EventArgs e)
    {
      this.comboBox_Operation.Items.Clear();
      
      if (this.SelectedMachine.Length > 0)
      {
        StringBuilder MachinesPath = new StringBuilder(256);
        // The root path is written into the 256-capacity builder, and the machine folder is
        // appended to it.
        FileMRX.PVC_GetMachinesRootPath(MachinesPath);
        this.OperationsFile = Path.Combine(MachinesPath.ToString(),this.SelectedMachine);
        this.OperationsFile = Path.Combine(this.OperationsFile,"Operations.txt");
      }

      
      if (File.Exists(this.OperationsFile))
      {
        // Clearing all three lists keeps indices aligned if Load runs again on the same instance.
        this.OperationsList.Clear();
        this.OperationsNameList.Clear();
        this.OperationsDescrList.Clear();

        string line;
        StreamReader sr = new StreamReader(this.OperationsFile);
        while ((line = sr.ReadLine()) != null) 
        {
          this.OperationsList.Add(line);
        }
        sr.Close();

        // Sorting happens on whole lines before splitting, so the combo order follows the raw
        // text, name first and then description.
        this.OperationsList.Sort();

        this.comboBox_Operation.BeginUpdate();
        foreach (string s in this.OperationsList)
        {
          string OperationName = "";
          string OperationDescr = "";

          // For example, "drill | Foratura" gives name "DRILL" and description "Foratura", while a
          // line "cut" without '|' gives "CUT" and an empty description.
          int idx = s.IndexOf('|');

          if (idx >= 0)
          {
            OperationName     = s.Substring(0,idx).ToUpper().Trim();
            OperationDescr    = s.Substring(idx+1).Trim();
          }
          else
          {
            OperationName = s.ToUpper().Trim();
          }

          this.OperationsNameList.Add(OperationName);
          this.OperationsDescrList.Add(OperationDescr);

          // The display text is the name, three spaces, and the description; the lists keep the
          // two parts separately for OK.
          this.comboBox_Operation.Items.Add(OperationName + "   " + OperationDescr);
        }

        this.comboBox_Operation.EndUpdate();
      }

      // IndexOf returns the first match, so with duplicate names the earliest sorted one is
      // selected; if there is no match the combo keeps no selection.
      if ((this.comboBox_Operation.Items.Count > 0) && (this.OperationsNameList.Contains(this.SelectedOperationName.ToUpper())))
      {
        this.comboBox_Operation.SelectedIndex = this.OperationsNameList.IndexOf(this.SelectedOperationName.ToUpper());
      }

    }


    private void button_Ok_Click(object sender, System.EventArgs e)
		{
      this.SelectedOperationName  = "";
      this.SelectedOperationDescr = "";

      // If nothing is selected, OK still returns DialogResult.OK, with both outputs empty.
      if (this.comboBox_Operation.SelectedIndex >= 0)
      {
        this.SelectedOperationName  = this.OperationsNameList[this.comboBox_Operation.SelectedIndex].ToString();
        this.SelectedOperationDescr = this.OperationsDescrList[this.comboBox_Operation.SelectedIndex].ToString();
      }

      this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}


		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			// Unlike OK, Cancel always leaves both outputs empty, so a caller cannot recover the
			// preselected name after Cancel.
			this.SelectedOperationName  = "";
      this.SelectedOperationDescr = "";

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
      this.comboBox_Operation = new System.Windows.Forms.ComboBox();
      this.button_Cancel = new System.Windows.Forms.Button();
      this.button_Ok = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // comboBox_Operation
      // 
      this.comboBox_Operation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_Operation.FormattingEnabled = true;
      this.comboBox_Operation.Location = new System.Drawing.Point(12, 12);
      this.comboBox_Operation.Name = "comboBox_Operation";
      this.comboBox_Operation.Size = new System.Drawing.Size(400, 21);
      this.comboBox_Operation.TabIndex = 6;
      // 
      // button_Cancel
      // 
      this.button_Cancel.Location = new System.Drawing.Point(228, 59);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new System.Drawing.Size(100, 30);
      this.button_Cancel.TabIndex = 8;
      this.button_Cancel.Text = "ANNULLA";
      this.button_Cancel.UseVisualStyleBackColor = true;
      this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
      // 
      // button_Ok
      // 
      this.button_Ok.Location = new System.Drawing.Point(97, 59);
      this.button_Ok.Name = "button_Ok";
      this.button_Ok.Size = new System.Drawing.Size(100, 30);
      this.button_Ok.TabIndex = 7;
      this.button_Ok.Text = "IDL_OK";
      this.button_Ok.UseVisualStyleBackColor = true;
      this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
      // 
      // SelectOperation_Form
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(424, 111);
      this.Controls.Add(this.comboBox_Operation);
      this.Controls.Add(this.button_Cancel);
      this.Controls.Add(this.button_Ok);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Name = "SelectOperation_Form";
      this.Text = "SelectOperation_Form";
      this.Load += new System.EventHandler(this.SelectOperation_Form_Load);
      this.ResumeLayout(false);

    }
		#endregion
	}
}
