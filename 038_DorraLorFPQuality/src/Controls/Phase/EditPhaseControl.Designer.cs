namespace DorraLor.FPQuality.Controls.Phase
{
    partial class EditPhaseControl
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
            cbType = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label lType = new System.Windows.Forms.Label();
            nudPosition = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label lPosition = new System.Windows.Forms.Label();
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
            // lType
            // 
            lType.Location = new System.Drawing.Point(5, 95);
            lType.Name = "lType";
            lType.Size = new System.Drawing.Size(100, 20);
            lType.TabIndex = 4;
            lType.Text = "LTYPE";
            lType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbType
            // 
            cbType.Location = new System.Drawing.Point(110, 95);
            cbType.Name = "cbType";
            cbType.Size = new System.Drawing.Size(250, 20);
            cbType.TabIndex = 5;
            cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lPosition
            // 
            lPosition.Location = new System.Drawing.Point(5, 120);
            lPosition.Name = "lPosition";
            lPosition.Size = new System.Drawing.Size(100, 20);
            lPosition.TabIndex = 6;
            lPosition.Text = "LPOSITION";
            lPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudPosition
            // 
            nudPosition.Location = new System.Drawing.Point(110, 120);
            nudPosition.Name = "nudPosition";
            nudPosition.Size = new System.Drawing.Size(250, 20);
            nudPosition.TabIndex = 7;
            nudPosition.Maximum = new decimal(1000);
            // 
            // bCancel
            // 
            bCancel.Location = new System.Drawing.Point(240, 155);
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
            bAccept.Location = new System.Drawing.Point(130, 155);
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
            // EditPhaseControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(cbType);
            Controls.Add(lType);
            Controls.Add(nudPosition);
            Controls.Add(lPosition);
            Controls.Add(tbDescription);
            Controls.Add(lDescription);
            Controls.Add(tbName);
            Controls.Add(lName);
            Controls.Add(bCancel);
            Controls.Add(bAccept);
            Name = "EditPhaseControl";
            Size = new System.Drawing.Size(445, 190);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bAccept;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.NumericUpDown nudPosition;
    }
}
