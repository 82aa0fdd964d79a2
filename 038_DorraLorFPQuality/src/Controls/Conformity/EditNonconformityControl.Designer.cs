namespace DorraLor.FPQuality.Controls.Conformity
{
  partial class EditNonconformityControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.tvSolutionToLink = new System.Windows.Forms.TreeView();
      this.tvSolutionLinked = new System.Windows.Forms.TreeView();
      this.bUnlink = new System.Windows.Forms.Button();
      this.bLink = new System.Windows.Forms.Button();
      this.lSolutionToLink = new System.Windows.Forms.Label();
      this.lSolutionLinked = new System.Windows.Forms.Label();
      this.bCancel = new System.Windows.Forms.Button();
      this.bAccept = new System.Windows.Forms.Button();
      this.tbDescription = new System.Windows.Forms.TextBox();
      this.tbName = new System.Windows.Forms.TextBox();
      System.Windows.Forms.Label lDescription = new System.Windows.Forms.Label();
      System.Windows.Forms.Label lName = new System.Windows.Forms.Label();
      System.Windows.Forms.GroupBox gSolution = new System.Windows.Forms.GroupBox();
      gSolution.SuspendLayout();
      this.SuspendLayout();
      // 
      // lDescription
      // 
      lDescription.Location = new System.Drawing.Point(5, 60);
      lDescription.Name = "lDescription";
      lDescription.Size = new System.Drawing.Size(505, 20);
      lDescription.TabIndex = 2;
      lDescription.Text = "LDESCRIPTION";
      lDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lName
      // 
      lName.Location = new System.Drawing.Point(5, 5);
      lName.Name = "lName";
      lName.Size = new System.Drawing.Size(505, 20);
      lName.TabIndex = 0;
      lName.Text = "LNAME";
      lName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // gSolution
      // 
      gSolution.Controls.Add(this.tvSolutionToLink);
      gSolution.Controls.Add(this.tvSolutionLinked);
      gSolution.Controls.Add(this.bUnlink);
      gSolution.Controls.Add(this.bLink);
      gSolution.Controls.Add(this.lSolutionToLink);
      gSolution.Controls.Add(this.lSolutionLinked);
      gSolution.Location = new System.Drawing.Point(5, 155);
      gSolution.Name = "gSolution";
      gSolution.Size = new System.Drawing.Size(505, 345);
      gSolution.TabIndex = 4;
      gSolution.TabStop = false;
      gSolution.Text = "GSOLUTION";
      // 
      // tvSolutionToLink
      // 
      this.tvSolutionToLink.CheckBoxes = true;
      this.tvSolutionToLink.Indent = 5;
      this.tvSolutionToLink.Location = new System.Drawing.Point(5, 40);
      this.tvSolutionToLink.Name = "tvSolutionToLink";
      this.tvSolutionToLink.ShowLines = false;
      this.tvSolutionToLink.ShowNodeToolTips = true;
      this.tvSolutionToLink.ShowPlusMinus = false;
      this.tvSolutionToLink.ShowRootLines = false;
      this.tvSolutionToLink.Size = new System.Drawing.Size(225, 300);
      this.tvSolutionToLink.TabIndex = 1;
      // 
      // tvSolutionLinked
      // 
      this.tvSolutionLinked.CheckBoxes = true;
      this.tvSolutionLinked.Indent = 5;
      this.tvSolutionLinked.Location = new System.Drawing.Point(275, 40);
      this.tvSolutionLinked.Name = "tvSolutionLinked";
      this.tvSolutionLinked.ShowLines = false;
      this.tvSolutionLinked.ShowNodeToolTips = true;
      this.tvSolutionLinked.ShowPlusMinus = false;
      this.tvSolutionLinked.ShowRootLines = false;
      this.tvSolutionLinked.Size = new System.Drawing.Size(225, 300);
      this.tvSolutionLinked.TabIndex = 3;
      // 
      // bUnlink
      // 
      this.bUnlink.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.navleft;
      this.bUnlink.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.bUnlink.Location = new System.Drawing.Point(235, 210);
      this.bUnlink.Name = "bUnlink";
      this.bUnlink.Size = new System.Drawing.Size(35, 35);
      this.bUnlink.TabIndex = 5;
      this.bUnlink.UseVisualStyleBackColor = true;
      this.bUnlink.Click += new System.EventHandler(this.bUnlink_Click);
      // 
      // bLink
      // 
      this.bLink.BackgroundImage = global::DorraLor.FPQuality.Properties.Resources.navright;
      this.bLink.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.bLink.Location = new System.Drawing.Point(235, 135);
      this.bLink.Name = "bLink";
      this.bLink.Size = new System.Drawing.Size(35, 35);
      this.bLink.TabIndex = 4;
      this.bLink.UseVisualStyleBackColor = true;
      this.bLink.Click += new System.EventHandler(this.bLink_Click);
      // 
      // lSolutionToLink
      // 
      this.lSolutionToLink.Location = new System.Drawing.Point(5, 20);
      this.lSolutionToLink.Name = "lSolutionToLink";
      this.lSolutionToLink.Size = new System.Drawing.Size(225, 20);
      this.lSolutionToLink.TabIndex = 0;
      this.lSolutionToLink.Text = "LSOLUTIONTOLINK";
      this.lSolutionToLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lSolutionLinked
      // 
      this.lSolutionLinked.Location = new System.Drawing.Point(275, 20);
      this.lSolutionLinked.Name = "lSolutionLinked";
      this.lSolutionLinked.Size = new System.Drawing.Size(225, 20);
      this.lSolutionLinked.TabIndex = 2;
      this.lSolutionLinked.Text = "LSOLUTIONLINKED";
      this.lSolutionLinked.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // bCancel
      // 
      this.bCancel.Location = new System.Drawing.Point(285, 505);
      this.bCancel.Name = "bCancel";
      this.bCancel.Size = new System.Drawing.Size(75, 23);
      this.bCancel.TabIndex = 5;
      this.bCancel.Text = "BCANCEL";
      this.bCancel.UseVisualStyleBackColor = true;
      this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
      // 
      // bAccept
      // 
      this.bAccept.Enabled = false;
      this.bAccept.Location = new System.Drawing.Point(160, 505);
      this.bAccept.Name = "bAccept";
      this.bAccept.Size = new System.Drawing.Size(75, 23);
      this.bAccept.TabIndex = 4;
      this.bAccept.Text = "BACCEPT";
      this.bAccept.UseVisualStyleBackColor = true;
      this.bAccept.Click += new System.EventHandler(this.bAccept_Click);
      // 
      // tbDescription
      // 
      this.tbDescription.Location = new System.Drawing.Point(5, 85);
      this.tbDescription.Multiline = true;
      this.tbDescription.Name = "tbDescription";
      this.tbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.tbDescription.Size = new System.Drawing.Size(505, 60);
      this.tbDescription.TabIndex = 3;
      // 
      // tbName
      // 
      this.tbName.Location = new System.Drawing.Point(5, 30);
      this.tbName.Name = "tbName";
      this.tbName.Size = new System.Drawing.Size(505, 20);
      this.tbName.TabIndex = 1;
      this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
      // 
      // EditNonconformityControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(gSolution);
      this.Controls.Add(this.tbName);
      this.Controls.Add(lName);
      this.Controls.Add(this.bCancel);
      this.Controls.Add(this.bAccept);
      this.Controls.Add(this.tbDescription);
      this.Controls.Add(lDescription);
      this.Name = "EditNonconformityControl";
      this.Size = new System.Drawing.Size(520, 540);
      gSolution.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Button bCancel;
    private System.Windows.Forms.Button bAccept;
    private System.Windows.Forms.TextBox tbDescription;
    private System.Windows.Forms.TextBox tbName;
    private System.Windows.Forms.Button bUnlink;
    private System.Windows.Forms.Button bLink;
    private System.Windows.Forms.Label lSolutionToLink;
    private System.Windows.Forms.Label lSolutionLinked;
    private System.Windows.Forms.TreeView tvSolutionToLink;
    private System.Windows.Forms.TreeView tvSolutionLinked;
  }
}
