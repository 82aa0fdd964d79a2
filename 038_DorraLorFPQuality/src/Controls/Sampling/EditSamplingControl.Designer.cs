namespace DorraLor.FPQuality.Controls.Sampling
{
    partial class EditSamplingControl
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            bCancel = new System.Windows.Forms.Button();
            bAccept = new System.Windows.Forms.Button();
            tbDescription = new System.Windows.Forms.TextBox();
            tbName = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label lDescription;
            System.Windows.Forms.Label lName;
            lDescription = new System.Windows.Forms.Label();
            lName = new System.Windows.Forms.Label();
            nudFrequency = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label lFrequency = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lDescription
            // 
            lDescription.Location = new System.Drawing.Point(5, 30);
            lDescription.Name = "lDescription";
            lDescription.Size = new System.Drawing.Size(100, 20);
            lDescription.TabIndex = 2;
            lDescription.Text = "LDESCRIPTION";
            lDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lName
            // 
            lName.Location = new System.Drawing.Point(5, 5);
            lName.Name = "lName";
            lName.Size = new System.Drawing.Size(100, 20);
            lName.TabIndex = 0;
            lName.Text = "LNAME";
            lName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lFrequency
            // 
            lFrequency.Location = new System.Drawing.Point(5, 95);
            lFrequency.Name = "lFrequency";
            lFrequency.Size = new System.Drawing.Size(100, 20);
            lFrequency.TabIndex = 4;
            lFrequency.Text = "LFREQUENCY";
            lFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudFrequency
            // 
            nudFrequency.Location = new System.Drawing.Point(110, 95);
            nudFrequency.Name = "nudFrequency";
            nudFrequency.Size = new System.Drawing.Size(250, 20);
            nudFrequency.TabIndex = 5;
            nudFrequency.DecimalPlaces = 1;
            nudFrequency.Maximum = new decimal(100);
            // 
            // bCancel
            // 
            bCancel.Location = new System.Drawing.Point(240, 130);
            bCancel.Name = "bCancel";
            bCancel.Size = new System.Drawing.Size(75, 23);
            bCancel.TabIndex = 21;
            bCancel.Text = "BCANCEL";
            bCancel.UseVisualStyleBackColor = true;
            bCancel.Click += bCancel_Click;
            // 
            // bAccept
            // 
            bAccept.Enabled = false;
            bAccept.Location = new System.Drawing.Point(130, 130);
            bAccept.Name = "bAccept";
            bAccept.Size = new System.Drawing.Size(75, 23);
            bAccept.TabIndex = 20;
            bAccept.Text = "BACCEPT";
            bAccept.UseVisualStyleBackColor = true;
            bAccept.Click += bAccept_Click;
            // 
            // tbDescription
            // 
            tbDescription.Location = new System.Drawing.Point(110, 30);
            tbDescription.Multiline = true;
            tbDescription.Name = "tbDescription";
            tbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tbDescription.Size = new System.Drawing.Size(250, 60);
            tbDescription.TabIndex = 3;
            // 
            // tbName
            // 
            tbName.Location = new System.Drawing.Point(110, 5);
            tbName.Name = "tbName";
            tbName.Size = new System.Drawing.Size(250, 20);
            tbName.TabIndex = 1;
            tbName.TextChanged += tbName_TextChanged;
            // 
            // EditSamplingControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(nudFrequency);
            Controls.Add(lFrequency);
            Controls.Add(tbDescription);
            Controls.Add(lDescription);
            Controls.Add(tbName);
            Controls.Add(lName);
            Controls.Add(bCancel);
            Controls.Add(bAccept);
            Name = "EditSamplingControl";
            Size = new System.Drawing.Size(445, 165);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bAccept;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.NumericUpDown nudFrequency;
    }
}
