/*
 * Modal dialog that asks for two strings under two captions. The caller sets Label1, Label2 and
 * the initial inputs before showing it. After an OK result it reads Input1_String and
 * Input2_String back; on Cancel they keep their earlier values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FppUI_cs
{
	/// <summary>
	/// Summary description for Input2_Form.
	/// </summary>
	public class Input2_Form : System.Windows.Forms.Form
	{

        private CSLanguage MyLanguage;

		private System.Windows.Forms.TextBox textBox_Input1;
		private System.Windows.Forms.TextBox textBox_Input2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_Ok;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

	public string Label1 = "";
	public string Label2 = "";
	public string Input1_String = "";
	public string Input2_String = "";

		public Input2_Form()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The relative file name is resolved against the current working directory, and a
			// missing file leaves the designer captions unchanged. Reading this.Handle creates the
			// window handle, so that CompileDialogStrings can find the form.
			MyLanguage	= new CSLanguage("fp_pro.msg", true);
			MyLanguage.LoadStrings();
			MyLanguage.CompileDialogStrings(this.Handle);

			this.AcceptButton = button_Ok;

		}

		private void Input2_Form_Load(object sender, System.EventArgs e)
		{
			// Load runs after the constructor's translation, so these caller values replace
			// whatever the labels and boxes held.
			label1.Text			= Label1;
			label2.Text			= Label2;
 			textBox_Input1.Text = Input1_String;
			textBox_Input2.Text	= Input2_String;
		}

		private void button_Ok_Click(object sender, System.EventArgs e)
		{
			Input1_String	= textBox_Input1.Text;
			Input2_String	= textBox_Input2.Text;

			this.DialogResult = DialogResult.OK;
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox_Input1 = new System.Windows.Forms.TextBox();
			this.textBox_Input2 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_Ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox_Input1
			// 
			this.textBox_Input1.Location = new System.Drawing.Point(14, 29);
			this.textBox_Input1.Name = "textBox_Input1";
			this.textBox_Input1.Size = new System.Drawing.Size(256, 20);
			this.textBox_Input1.TabIndex = 1;
			// 
			// textBox_Input2
			// 
			this.textBox_Input2.Location = new System.Drawing.Point(14, 80);
			this.textBox_Input2.Name = "textBox_Input2";
			this.textBox_Input2.Size = new System.Drawing.Size(256, 20);
			this.textBox_Input2.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(256, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "label1";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(256, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "label2";
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(158, 120);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(100, 30);
			this.button_Cancel.TabIndex = 6;
			this.button_Cancel.Text = "ANNULLA";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// button_Ok
			// 
			this.button_Ok.Location = new System.Drawing.Point(27, 120);
			this.button_Ok.Name = "button_Ok";
			this.button_Ok.Size = new System.Drawing.Size(100, 30);
			this.button_Ok.TabIndex = 5;
			this.button_Ok.Text = "IDL_OK";
			this.button_Ok.UseVisualStyleBackColor = true;
			this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
			// 
			// Input2_Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 164);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Ok);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Input2);
			this.Controls.Add(this.textBox_Input1);
			this.Name = "Input2_Form";
			this.Text = "Input2_Form";
			this.Load += new System.EventHandler(this.Input2_Form_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
