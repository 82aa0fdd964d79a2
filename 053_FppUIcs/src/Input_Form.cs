/*
 * Modal dialog for editing one text value. The caller sets Input_String before showing the form,
 * Load copies it into the text box, and OK writes the edited text back and closes with
 * DialogResult.OK. Cancel closes without touching Input_String. Language strings are applied to
 * the window once the controls exist.
 */
namespace FppUI_cs
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Descrizione di riepilogo per Input_Form.
	/// </summary>
	public class Input_Form : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox_Input;
		private System.Windows.Forms.Button button_Ok;
		private System.Windows.Forms.Button button_Cancel;

		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.Container components = null;
    /// <summary>
    /// Serves as both the input and the output of the dialog; after Cancel it still holds whatever
    /// the caller put in, so read it only when ShowDialog returns OK.
    /// </summary>
    public string Input_String = "";
    private FppUI_cs.CSLanguage MyLanguage;

		public Input_Form()
		{
			//
			// Necessario per il supporto di Progettazioni Windows Form
			//
			InitializeComponent();
      MyLanguage = new CSLanguage("fp_pro.msg",true);
      MyLanguage.LoadStrings();

      // Runs after InitializeComponent so the controls are already created; reading Handle forces
      // the window handle to exist.
      MyLanguage.CompileDialogStrings(this.Handle);

			// Pressing Enter in the text box triggers button_Ok_Click.
			this.AcceptButton = this.button_Ok;

		}

    private void Input_Form_Load(object sender, System.EventArgs e)
    {
      // Load fires on first display, so Input_String must be assigned between construction and
      // ShowDialog to be shown.
      this.textBox_Input.Text = this.Input_String;
    }

    private void button_Ok_Click(object sender, System.EventArgs e)
		{
      this.Input_String = this.textBox_Input.Text;
      // Assigning DialogResult on a modal form closes it and becomes the ShowDialog return value.
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}


		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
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
      this.textBox_Input = new System.Windows.Forms.TextBox();
      this.button_Ok = new System.Windows.Forms.Button();
      this.button_Cancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // textBox_Input
      // 
      this.textBox_Input.Location = new System.Drawing.Point(17, 17);
      this.textBox_Input.Name = "textBox_Input";
      this.textBox_Input.Size = new System.Drawing.Size(256, 20);
      this.textBox_Input.TabIndex = 0;
      // 
      // button_Ok
      // 
      this.button_Ok.Location = new System.Drawing.Point(30, 59);
      this.button_Ok.Name = "button_Ok";
      this.button_Ok.Size = new System.Drawing.Size(100, 30);
      this.button_Ok.TabIndex = 1;
      this.button_Ok.Text = "IDL_OK";
      this.button_Ok.UseVisualStyleBackColor = true;
      this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
      // 
      // button_Cancel
      // 
      this.button_Cancel.Location = new System.Drawing.Point(161, 59);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new System.Drawing.Size(100, 30);
      this.button_Cancel.TabIndex = 2;
      this.button_Cancel.Text = "ANNULLA";
      this.button_Cancel.UseVisualStyleBackColor = true;
      this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
      // 
      // Input_Form
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(290, 104);
      this.Controls.Add(this.button_Cancel);
      this.Controls.Add(this.button_Ok);
      this.Controls.Add(this.textBox_Input);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Input_Form";
      this.Text = "Input_Form";
      this.Load += new System.EventHandler(this.Input_Form_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion
	}
}
