using System.Drawing;
using System.Windows.Forms;

using XPExplorerBar;

namespace DorraLor.FPQuality.Forms
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            SplitContainer scnMain;
            TaskPane tpnTaskPane;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.expAccount = new Expando();
            this.expCheck = new Expando();
            this.expUtensil = new Expando();
            this.expPhase = new Expando();
            this.expPlan = new Expando();
            this.expConformity = new Expando();
            this.expJob = new Expando();
            this.cbListJobProduction = new CheckBox();
            this.cbListJobHistory = new CheckBox();
            this.expInfo = new Expando();
            this.tsTabStrip = new DorraLor.FPQuality.Components.TabStrip();
            scnMain = new SplitContainer();
            tpnTaskPane = new TaskPane();
            TaskItem tiViewAccount = new TaskItem();
            TaskItem tiCreateAccount = new TaskItem();
            TaskItem tiViewCheck = new TaskItem();
            TaskItem tiCreateCheck = new TaskItem();
            TaskItem tiViewFeature = new TaskItem();
            TaskItem tiCreateFeature = new TaskItem();
            TaskItem tiViewDocument = new TaskItem();
            TaskItem tiCreateDocument = new TaskItem();
            TaskItem tiViewAcceptance = new TaskItem();
            TaskItem tiCreateAcceptance = new TaskItem();
            TaskItem tiViewSampling = new TaskItem();
            TaskItem tiCreateSampling = new TaskItem();
            TaskItem tiViewUtensil = new TaskItem();
            TaskItem tiCreateUtensil = new TaskItem();
            TaskItem tiViewPhase = new TaskItem();
            TaskItem tiCreatePhase = new TaskItem();
            TaskItem tiViewPlan = new TaskItem();
            TaskItem tiCreatePlan = new TaskItem();
            TaskItem tiViewNonconfomity = new TaskItem();
            TaskItem tiCreateNonconformity = new TaskItem();
            TaskItem tiViewSolution = new TaskItem();
            TaskItem tiCreateSolution = new TaskItem();
            TaskItem tiImportJob = new TaskItem();
            TaskItem tiListJob = new TaskItem();
            TaskItem tiInfoAbout = new TaskItem();
            scnMain.Panel1.SuspendLayout();
            scnMain.Panel2.SuspendLayout();
            scnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tpnTaskPane)).BeginInit();
            tpnTaskPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expAccount)).BeginInit();
            this.expAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expCheck)).BeginInit();
            this.expCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expUtensil)).BeginInit();
            this.expUtensil.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expPhase)).BeginInit();
            this.expPhase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expPlan)).BeginInit();
            this.expPlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expConformity)).BeginInit();
            this.expConformity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expJob)).BeginInit();
            this.expJob.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expInfo)).BeginInit();
            this.expInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsTabStrip)).BeginInit();
            this.SuspendLayout();
            // 
            // scnMain
            // 
            scnMain.Dock = DockStyle.Fill;
            scnMain.FixedPanel = FixedPanel.Panel1;
            scnMain.IsSplitterFixed = true;
            scnMain.Location = new Point(0, 0);
            scnMain.Name = "scnMain";
            scnMain.Panel1.Controls.Add(tpnTaskPane);
            scnMain.Panel2.Controls.Add(this.tsTabStrip);
            scnMain.Size = new Size(1010, 564);
            scnMain.SplitterDistance = 250;
            scnMain.SplitterWidth = 1;
            scnMain.TabIndex = 0;
            // 
            // tpnTaskPane
            // 
            tpnTaskPane.AutoScroll = true;
            tpnTaskPane.AutoScrollMargin = new Size(12, 12);
            tpnTaskPane.CustomSettings.GradientEndColor = Color.RoyalBlue;
            tpnTaskPane.CustomSettings.GradientStartColor = Color.FromArgb(134, 205, 235);
            tpnTaskPane.Dock = DockStyle.Fill;
            tpnTaskPane.Expandos.AddRange(new Expando[] {
                this.expAccount,
                this.expCheck,
                this.expUtensil,
                this.expPhase,
                this.expPlan,
                this.expConformity,
                this.expJob,
                this.expInfo});
            tpnTaskPane.Location = new Point(0, 0);
            tpnTaskPane.Name = "tpnTaskPane";
            tpnTaskPane.Size = new Size(250, 564);
            tpnTaskPane.TabIndex = 0;
            // 
            // expAccount
            // 
            this.expAccount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.expAccount.Animate = true;
            this.expAccount.AutoLayout = true;
            this.expAccount.Collapsed = true;
            this.expAccount.CustomHeaderSettings.NormalArrowDown = global::DorraLor.FPQuality.Properties.Resources.normal_expand;
            this.expAccount.CustomHeaderSettings.NormalArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.normal_expand_hot;
            this.expAccount.CustomHeaderSettings.NormalArrowUp = global::DorraLor.FPQuality.Properties.Resources.normal_collapse;
            this.expAccount.CustomHeaderSettings.NormalArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.normal_collapse_hot;
            this.expAccount.CustomHeaderSettings.NormalBackColor = Color.White;
            this.expAccount.CustomHeaderSettings.NormalBorderColor = Color.White;
            this.expAccount.CustomHeaderSettings.NormalGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expAccount.CustomHeaderSettings.NormalGradientStartColor = Color.White;
            this.expAccount.CustomHeaderSettings.NormalTitleColor = Color.FromArgb(33, 93, 198);
            this.expAccount.CustomHeaderSettings.NormalTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expAccount.CustomHeaderSettings.SpecialArrowDown = global::DorraLor.FPQuality.Properties.Resources.special_expand;
            this.expAccount.CustomHeaderSettings.SpecialArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.special_expand_hot;
            this.expAccount.CustomHeaderSettings.SpecialArrowUp = global::DorraLor.FPQuality.Properties.Resources.special_collapse;
            this.expAccount.CustomHeaderSettings.SpecialArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.special_collapse_hot;
            this.expAccount.CustomHeaderSettings.SpecialBackColor = Color.White;
            this.expAccount.CustomHeaderSettings.SpecialBorderColor = Color.White;
            this.expAccount.CustomHeaderSettings.SpecialGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expAccount.CustomHeaderSettings.SpecialGradientStartColor = Color.White;
            this.expAccount.CustomHeaderSettings.SpecialTitleColor = Color.FromArgb(33, 93, 198);
            this.expAccount.CustomHeaderSettings.SpecialTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expAccount.CustomHeaderSettings.TitleGradient = true;
            this.expAccount.CustomSettings.NormalBackColor = Color.FromArgb(214, 223, 247);
            this.expAccount.CustomSettings.NormalBorderColor = Color.White;
            this.expAccount.CustomSettings.SpecialBackColor = Color.FromArgb(192, 192, 255);
            this.expAccount.CustomSettings.SpecialBorderColor = Color.White;
            this.expAccount.ExpandedHeight = 89;
            this.expAccount.Font = new Font("Tahoma", 8.25F);
            this.expAccount.Items.AddRange(new Control[] {
                tiViewAccount,
                tiCreateAccount});
            this.expAccount.Location = new Point(12, 12);
            this.expAccount.Name = "expAccount";
            this.expAccount.Size = new Size(226, 32);
            this.expAccount.TabIndex = 0;
            this.expAccount.Text = "EXPACCOUNT";
            this.expAccount.TitleImage = ((Image)(resources.GetObject("expAccount.TitleImage")));
            // 
            // tiViewAccount
            // 
            tiViewAccount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewAccount.BackColor = Color.Transparent;
            tiViewAccount.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewAccount.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewAccount.Image = null;
            tiViewAccount.Location = new Point(12, 42);
            tiViewAccount.Name = "tiViewAccount";
            tiViewAccount.Size = new Size(200, 16);
            tiViewAccount.TabIndex = 0;
            tiViewAccount.Text = "TIVIEWACCOUNT";
            tiViewAccount.TextAlign = ContentAlignment.MiddleLeft;
            tiViewAccount.UseVisualStyleBackColor = false;
            tiViewAccount.Click += new System.EventHandler(this.tiViewAccount_Click);
            // 
            // tiCreateAccount
            // 
            tiCreateAccount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreateAccount.BackColor = Color.Transparent;
            tiCreateAccount.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreateAccount.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreateAccount.Image = null;
            tiCreateAccount.Location = new Point(12, 62);
            tiCreateAccount.Name = "tiCreateAccount";
            tiCreateAccount.Size = new Size(200, 16);
            tiCreateAccount.TabIndex = 1;
            tiCreateAccount.Text = "TICREATEACCOUNT";
            tiCreateAccount.TextAlign = ContentAlignment.MiddleLeft;
            tiCreateAccount.UseVisualStyleBackColor = false;
            tiCreateAccount.Click += new System.EventHandler(this.tiCreateAccount_Click);
            // 
            // expCheck
            // 
            this.expCheck.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.expCheck.Animate = true;
            this.expCheck.AutoLayout = true;
            this.expCheck.Collapsed = true;
            this.expCheck.CustomHeaderSettings.NormalArrowDown = global::DorraLor.FPQuality.Properties.Resources.normal_expand;
            this.expCheck.CustomHeaderSettings.NormalArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.normal_expand_hot;
            this.expCheck.CustomHeaderSettings.NormalArrowUp = global::DorraLor.FPQuality.Properties.Resources.normal_collapse;
            this.expCheck.CustomHeaderSettings.NormalArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.normal_collapse_hot;
            this.expCheck.CustomHeaderSettings.NormalBackColor = Color.White;
            this.expCheck.CustomHeaderSettings.NormalBorderColor = Color.White;
            this.expCheck.CustomHeaderSettings.NormalGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expCheck.CustomHeaderSettings.NormalGradientStartColor = Color.White;
            this.expCheck.CustomHeaderSettings.NormalTitleColor = Color.FromArgb(33, 93, 198);
            this.expCheck.CustomHeaderSettings.NormalTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expCheck.CustomHeaderSettings.SpecialArrowDown = global::DorraLor.FPQuality.Properties.Resources.special_expand;
            this.expCheck.CustomHeaderSettings.SpecialArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.special_expand_hot;
            this.expCheck.CustomHeaderSettings.SpecialArrowUp = global::DorraLor.FPQuality.Properties.Resources.special_collapse;
            this.expCheck.CustomHeaderSettings.SpecialArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.special_collapse_hot;
            this.expCheck.CustomHeaderSettings.SpecialBackColor = Color.White;
            this.expCheck.CustomHeaderSettings.SpecialBorderColor = Color.White;
            this.expCheck.CustomHeaderSettings.SpecialGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expCheck.CustomHeaderSettings.SpecialGradientStartColor = Color.White;
            this.expCheck.CustomHeaderSettings.SpecialTitleColor = Color.FromArgb(33, 93, 198);
            this.expCheck.CustomHeaderSettings.SpecialTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expCheck.CustomHeaderSettings.TitleGradient = true;
            this.expCheck.CustomSettings.NormalBackColor = Color.FromArgb(214, 223, 247);
            this.expCheck.CustomSettings.NormalBorderColor = Color.White;
            this.expCheck.CustomSettings.SpecialBackColor = Color.FromArgb(192, 192, 255);
            this.expCheck.CustomSettings.SpecialBorderColor = Color.White;
            this.expCheck.ExpandedHeight = 249;
            this.expCheck.Font = new Font("Tahoma", 8.25F);
            this.expCheck.Items.AddRange(new Control[] {
                tiViewCheck,
                tiCreateCheck,
                tiViewFeature,
                tiCreateFeature,
                tiViewDocument,
                tiCreateDocument,
                tiViewAcceptance,
                tiCreateAcceptance,
                tiViewSampling,
                tiCreateSampling});
            this.expCheck.Location = new Point(12, 56);
            this.expCheck.Name = "expCheck";
            this.expCheck.Size = new Size(226, 32);
            this.expCheck.TabIndex = 1;
            this.expCheck.Text = "EXPCHECK";
            this.expCheck.TitleImage = global::DorraLor.FPQuality.Properties.Resources.clipboard;
            // 
            // tiViewCheck
            // 
            tiViewCheck.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewCheck.BackColor = Color.Transparent;
            tiViewCheck.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewCheck.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewCheck.Image = null;
            tiViewCheck.Location = new Point(12, 42);
            tiViewCheck.Name = "tiViewCheck";
            tiViewCheck.Size = new Size(200, 16);
            tiViewCheck.TabIndex = 0;
            tiViewCheck.Text = "TIVIEWCHECK";
            tiViewCheck.TextAlign = ContentAlignment.TopLeft;
            tiViewCheck.UseVisualStyleBackColor = false;
            tiViewCheck.Click += new System.EventHandler(this.tiViewCheck_Click);
            // 
            // tiCreateCheck
            // 
            tiCreateCheck.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreateCheck.BackColor = Color.Transparent;
            tiCreateCheck.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreateCheck.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreateCheck.Image = null;
            tiCreateCheck.Location = new Point(12, 62);
            tiCreateCheck.Name = "tiCreateCheck";
            tiCreateCheck.Size = new Size(200, 16);
            tiCreateCheck.TabIndex = 1;
            tiCreateCheck.Text = "TICREATECHECK";
            tiCreateCheck.TextAlign = ContentAlignment.TopLeft;
            tiCreateCheck.UseVisualStyleBackColor = false;
            tiCreateCheck.Click += new System.EventHandler(this.tiCreateCheck_Click);
            // 
            // tiViewFeature
            // 
            tiViewFeature.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewFeature.BackColor = Color.Transparent;
            tiViewFeature.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewFeature.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewFeature.Image = ((Image)(resources.GetObject("tiViewFeature.Image")));
            tiViewFeature.Location = new Point(12, 82);
            tiViewFeature.Name = "tiViewFeature";
            tiViewFeature.Size = new Size(200, 16);
            tiViewFeature.TabIndex = 6;
            tiViewFeature.Text = "TIVIEWFEATURE";
            tiViewFeature.TextAlign = ContentAlignment.TopLeft;
            tiViewFeature.UseVisualStyleBackColor = false;
            tiViewFeature.Click += new System.EventHandler(this.tiViewFeature_Click);
            // 
            // tiCreateFeature
            // 
            tiCreateFeature.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreateFeature.BackColor = Color.Transparent;
            tiCreateFeature.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreateFeature.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreateFeature.Image = ((Image)(resources.GetObject("tiCreateFeature.Image")));
            tiCreateFeature.Location = new Point(12, 102);
            tiCreateFeature.Name = "tiCreateFeature";
            tiCreateFeature.Size = new Size(200, 16);
            tiCreateFeature.TabIndex = 2;
            tiCreateFeature.Text = "TICREATEFEATURE";
            tiCreateFeature.TextAlign = ContentAlignment.TopLeft;
            tiCreateFeature.UseVisualStyleBackColor = false;
            tiCreateFeature.Click += new System.EventHandler(this.tiCreateFeature_Click);
            // 
            // tiViewDocument
            // 
            tiViewDocument.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewDocument.BackColor = Color.Transparent;
            tiViewDocument.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewDocument.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewDocument.Image = ((Image)(resources.GetObject("tiViewDocument.Image")));
            tiViewDocument.Location = new Point(12, 122);
            tiViewDocument.Name = "tiViewDocument";
            tiViewDocument.Size = new Size(200, 16);
            tiViewDocument.TabIndex = 8;
            tiViewDocument.Text = "TIVIEWDOCUMENT";
            tiViewDocument.TextAlign = ContentAlignment.TopLeft;
            tiViewDocument.UseVisualStyleBackColor = false;
            tiViewDocument.Click += new System.EventHandler(this.tiViewReference_Click);
            // 
            // tiCreateDocument
            // 
            tiCreateDocument.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreateDocument.BackColor = Color.Transparent;
            tiCreateDocument.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreateDocument.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreateDocument.Image = ((Image)(resources.GetObject("tiCreateDocument.Image")));
            tiCreateDocument.Location = new Point(12, 142);
            tiCreateDocument.Name = "tiCreateDocument";
            tiCreateDocument.Size = new Size(200, 16);
            tiCreateDocument.TabIndex = 3;
            tiCreateDocument.Text = "TICREATEDOCUMENT";
            tiCreateDocument.TextAlign = ContentAlignment.TopLeft;
            tiCreateDocument.UseVisualStyleBackColor = false;
            tiCreateDocument.Click += new System.EventHandler(this.tiCreateReference_Click);
            // 
            // tiViewAcceptance
            // 
            tiViewAcceptance.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewAcceptance.BackColor = Color.Transparent;
            tiViewAcceptance.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewAcceptance.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewAcceptance.Image = ((Image)(resources.GetObject("tiViewAcceptance.Image")));
            tiViewAcceptance.Location = new Point(12, 162);
            tiViewAcceptance.Name = "tiViewAcceptance";
            tiViewAcceptance.Size = new Size(200, 16);
            tiViewAcceptance.TabIndex = 7;
            tiViewAcceptance.Text = "TIVIEWACCEPTANCE";
            tiViewAcceptance.TextAlign = ContentAlignment.TopLeft;
            tiViewAcceptance.UseVisualStyleBackColor = false;
            tiViewAcceptance.Click += new System.EventHandler(this.tiViewAcceptance_Click);
            // 
            // tiCreateAcceptance
            // 
            tiCreateAcceptance.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreateAcceptance.BackColor = Color.Transparent;
            tiCreateAcceptance.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreateAcceptance.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreateAcceptance.Image = ((Image)(resources.GetObject("tiCreateAcceptance.Image")));
            tiCreateAcceptance.Location = new Point(12, 182);
            tiCreateAcceptance.Name = "tiCreateAcceptance";
            tiCreateAcceptance.Size = new Size(200, 16);
            tiCreateAcceptance.TabIndex = 4;
            tiCreateAcceptance.Text = "TICREATEACCEPTANCE";
            tiCreateAcceptance.TextAlign = ContentAlignment.TopLeft;
            tiCreateAcceptance.UseVisualStyleBackColor = false;
            tiCreateAcceptance.Click += new System.EventHandler(this.tiCreateAcceptance_Click);
            // 
            // tiViewSampling
            // 
            tiViewSampling.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewSampling.BackColor = Color.Transparent;
            tiViewSampling.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewSampling.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewSampling.Image = ((Image)(resources.GetObject("tiViewSampling.Image")));
            tiViewSampling.Location = new Point(12, 202);
            tiViewSampling.Name = "tiViewSampling";
            tiViewSampling.Size = new Size(200, 16);
            tiViewSampling.TabIndex = 9;
            tiViewSampling.Text = "TIVIEWSAMPLING";
            tiViewSampling.TextAlign = ContentAlignment.TopLeft;
            tiViewSampling.UseVisualStyleBackColor = false;
            tiViewSampling.Click += new System.EventHandler(this.tiViewSampling_Click);
            // 
            // tiCreateSampling
            // 
            tiCreateSampling.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreateSampling.BackColor = Color.Transparent;
            tiCreateSampling.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreateSampling.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreateSampling.Image = ((Image)(resources.GetObject("tiCreateSampling.Image")));
            tiCreateSampling.Location = new Point(12, 222);
            tiCreateSampling.Name = "tiCreateSampling";
            tiCreateSampling.Size = new Size(200, 16);
            tiCreateSampling.TabIndex = 5;
            tiCreateSampling.Text = "TICREATESAMPLING";
            tiCreateSampling.TextAlign = ContentAlignment.TopLeft;
            tiCreateSampling.UseVisualStyleBackColor = false;
            tiCreateSampling.Click += new System.EventHandler(this.tiCreateSampling_Click);
            // 
            // expUtensil
            // 
            this.expUtensil.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.expUtensil.Animate = true;
            this.expUtensil.AutoLayout = true;
            this.expUtensil.Collapsed = true;
            this.expUtensil.CustomHeaderSettings.NormalArrowDown = global::DorraLor.FPQuality.Properties.Resources.normal_expand;
            this.expUtensil.CustomHeaderSettings.NormalArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.normal_expand_hot;
            this.expUtensil.CustomHeaderSettings.NormalArrowUp = global::DorraLor.FPQuality.Properties.Resources.normal_collapse;
            this.expUtensil.CustomHeaderSettings.NormalArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.normal_collapse_hot;
            this.expUtensil.CustomHeaderSettings.NormalBackColor = Color.White;
            this.expUtensil.CustomHeaderSettings.NormalBorderColor = Color.White;
            this.expUtensil.CustomHeaderSettings.NormalGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expUtensil.CustomHeaderSettings.NormalGradientStartColor = Color.White;
            this.expUtensil.CustomHeaderSettings.NormalTitleColor = Color.FromArgb(33, 93, 198);
            this.expUtensil.CustomHeaderSettings.NormalTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expUtensil.CustomHeaderSettings.SpecialArrowDown = global::DorraLor.FPQuality.Properties.Resources.special_expand;
            this.expUtensil.CustomHeaderSettings.SpecialArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.special_expand_hot;
            this.expUtensil.CustomHeaderSettings.SpecialArrowUp = global::DorraLor.FPQuality.Properties.Resources.special_collapse;
            this.expUtensil.CustomHeaderSettings.SpecialArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.special_collapse_hot;
            this.expUtensil.CustomHeaderSettings.SpecialBackColor = Color.White;
            this.expUtensil.CustomHeaderSettings.SpecialBorderColor = Color.White;
            this.expUtensil.CustomHeaderSettings.SpecialGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expUtensil.CustomHeaderSettings.SpecialGradientStartColor = Color.White;
            this.expUtensil.CustomHeaderSettings.SpecialTitleColor = Color.FromArgb(33, 93, 198);
            this.expUtensil.CustomHeaderSettings.SpecialTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expUtensil.CustomHeaderSettings.TitleGradient = true;
            this.expUtensil.CustomSettings.NormalBackColor = Color.FromArgb(214, 223, 247);
            this.expUtensil.CustomSettings.NormalBorderColor = Color.White;
            this.expUtensil.CustomSettings.SpecialBackColor = Color.FromArgb(192, 192, 255);
            this.expUtensil.CustomSettings.SpecialBorderColor = Color.White;
            this.expUtensil.ExpandedHeight = 89;
            this.expUtensil.Font = new Font("Tahoma", 8.25F);
            this.expUtensil.Items.AddRange(new Control[] {
                tiViewUtensil,
                tiCreateUtensil});
            this.expUtensil.Location = new Point(12, 100);
            this.expUtensil.Name = "expUtensil";
            this.expUtensil.Size = new Size(226, 32);
            this.expUtensil.TabIndex = 2;
            this.expUtensil.Text = "EXPUTENSIL";
            this.expUtensil.TitleImage = global::DorraLor.FPQuality.Properties.Resources.wrench;
            // 
            // tiViewUtensil
            // 
            tiViewUtensil.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewUtensil.BackColor = Color.Transparent;
            tiViewUtensil.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewUtensil.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewUtensil.Image = null;
            tiViewUtensil.Location = new Point(12, 42);
            tiViewUtensil.Name = "tiViewUtensil";
            tiViewUtensil.Size = new Size(200, 16);
            tiViewUtensil.TabIndex = 0;
            tiViewUtensil.Text = "TIVIEWUTENSIL";
            tiViewUtensil.TextAlign = ContentAlignment.TopLeft;
            tiViewUtensil.UseVisualStyleBackColor = false;
            tiViewUtensil.Click += new System.EventHandler(this.tiViewUtensil_Click);
            // 
            // tiCreateUtensil
            // 
            tiCreateUtensil.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreateUtensil.BackColor = Color.Transparent;
            tiCreateUtensil.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreateUtensil.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreateUtensil.Image = null;
            tiCreateUtensil.Location = new Point(12, 62);
            tiCreateUtensil.Name = "tiCreateUtensil";
            tiCreateUtensil.Size = new Size(200, 16);
            tiCreateUtensil.TabIndex = 1;
            tiCreateUtensil.Text = "TICREATEUTENSIL";
            tiCreateUtensil.TextAlign = ContentAlignment.TopLeft;
            tiCreateUtensil.UseVisualStyleBackColor = false;
            tiCreateUtensil.Click += new System.EventHandler(this.tiCreateUtensil_Click);
            // 
            // expPhase
            // 
            this.expPhase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.expPhase.Animate = true;
            this.expPhase.AutoLayout = true;
            this.expPhase.Collapsed = true;
            this.expPhase.CustomHeaderSettings.NormalArrowDown = global::DorraLor.FPQuality.Properties.Resources.normal_expand;
            this.expPhase.CustomHeaderSettings.NormalArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.normal_expand_hot;
            this.expPhase.CustomHeaderSettings.NormalArrowUp = global::DorraLor.FPQuality.Properties.Resources.normal_collapse;
            this.expPhase.CustomHeaderSettings.NormalArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.normal_collapse_hot;
            this.expPhase.CustomHeaderSettings.NormalBackColor = Color.White;
            this.expPhase.CustomHeaderSettings.NormalBorderColor = Color.White;
            this.expPhase.CustomHeaderSettings.NormalGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expPhase.CustomHeaderSettings.NormalGradientStartColor = Color.White;
            this.expPhase.CustomHeaderSettings.NormalTitleColor = Color.FromArgb(33, 93, 198);
            this.expPhase.CustomHeaderSettings.NormalTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expPhase.CustomHeaderSettings.SpecialArrowDown = global::DorraLor.FPQuality.Properties.Resources.special_expand;
            this.expPhase.CustomHeaderSettings.SpecialArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.special_expand_hot;
            this.expPhase.CustomHeaderSettings.SpecialArrowUp = global::DorraLor.FPQuality.Properties.Resources.special_collapse;
            this.expPhase.CustomHeaderSettings.SpecialArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.special_collapse_hot;
            this.expPhase.CustomHeaderSettings.SpecialBackColor = Color.White;
            this.expPhase.CustomHeaderSettings.SpecialBorderColor = Color.White;
            this.expPhase.CustomHeaderSettings.SpecialGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expPhase.CustomHeaderSettings.SpecialGradientStartColor = Color.White;
            this.expPhase.CustomHeaderSettings.SpecialTitleColor = Color.FromArgb(33, 93, 198);
            this.expPhase.CustomHeaderSettings.SpecialTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expPhase.CustomHeaderSettings.TitleGradient = true;
            this.expPhase.CustomSettings.NormalBackColor = Color.FromArgb(214, 223, 247);
            this.expPhase.CustomSettings.NormalBorderColor = Color.White;
            this.expPhase.CustomSettings.SpecialBackColor = Color.FromArgb(192, 192, 255);
            this.expPhase.CustomSettings.SpecialBorderColor = Color.White;
            this.expPhase.ExpandedHeight = 89;
            this.expPhase.Font = new Font("Tahoma", 8.25F);
            this.expPhase.Items.AddRange(new Control[] {
                tiViewPhase,
                tiCreatePhase});
            this.expPhase.Location = new Point(12, 144);
            this.expPhase.Name = "expPhase";
            this.expPhase.Size = new Size(226, 32);
            this.expPhase.TabIndex = 3;
            this.expPhase.Text = "EXPPHASE";
            this.expPhase.TitleImage = global::DorraLor.FPQuality.Properties.Resources.phase;
            // 
            // tiViewPhase
            // 
            tiViewPhase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewPhase.BackColor = Color.Transparent;
            tiViewPhase.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewPhase.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewPhase.Image = null;
            tiViewPhase.Location = new Point(12, 42);
            tiViewPhase.Name = "tiViewPhase";
            tiViewPhase.Size = new Size(200, 16);
            tiViewPhase.TabIndex = 1;
            tiViewPhase.Text = "TIVIEWPHASE";
            tiViewPhase.TextAlign = ContentAlignment.TopLeft;
            tiViewPhase.UseVisualStyleBackColor = false;
            tiViewPhase.Click += new System.EventHandler(this.tiViewPhase_Click);
            // 
            // tiCreatePhase
            // 
            tiCreatePhase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreatePhase.BackColor = Color.Transparent;
            tiCreatePhase.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreatePhase.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreatePhase.Image = null;
            tiCreatePhase.Location = new Point(12, 62);
            tiCreatePhase.Name = "tiCreatePhase";
            tiCreatePhase.Size = new Size(200, 16);
            tiCreatePhase.TabIndex = 0;
            tiCreatePhase.Text = "TICREATEPHASE";
            tiCreatePhase.TextAlign = ContentAlignment.TopLeft;
            tiCreatePhase.UseVisualStyleBackColor = false;
            tiCreatePhase.Click += new System.EventHandler(this.tiCreatePhase_Click);
            // 
            // expPlan
            // 
            this.expPlan.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.expPlan.Animate = true;
            this.expPlan.AutoLayout = true;
            this.expPlan.Collapsed = true;
            this.expPlan.CustomHeaderSettings.NormalArrowDown = global::DorraLor.FPQuality.Properties.Resources.normal_expand;
            this.expPlan.CustomHeaderSettings.NormalArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.normal_expand_hot;
            this.expPlan.CustomHeaderSettings.NormalArrowUp = global::DorraLor.FPQuality.Properties.Resources.normal_collapse;
            this.expPlan.CustomHeaderSettings.NormalArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.normal_collapse_hot;
            this.expPlan.CustomHeaderSettings.NormalBackColor = Color.White;
            this.expPlan.CustomHeaderSettings.NormalBorderColor = Color.White;
            this.expPlan.CustomHeaderSettings.NormalGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expPlan.CustomHeaderSettings.NormalGradientStartColor = Color.White;
            this.expPlan.CustomHeaderSettings.NormalTitleColor = Color.FromArgb(33, 93, 198);
            this.expPlan.CustomHeaderSettings.NormalTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expPlan.CustomHeaderSettings.SpecialArrowDown = global::DorraLor.FPQuality.Properties.Resources.special_expand;
            this.expPlan.CustomHeaderSettings.SpecialArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.special_expand_hot;
            this.expPlan.CustomHeaderSettings.SpecialArrowUp = global::DorraLor.FPQuality.Properties.Resources.special_collapse;
            this.expPlan.CustomHeaderSettings.SpecialArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.special_collapse_hot;
            this.expPlan.CustomHeaderSettings.SpecialBackColor = Color.White;
            this.expPlan.CustomHeaderSettings.SpecialBorderColor = Color.White;
            this.expPlan.CustomHeaderSettings.SpecialGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expPlan.CustomHeaderSettings.SpecialGradientStartColor = Color.White;
            this.expPlan.CustomHeaderSettings.SpecialTitleColor = Color.FromArgb(33, 93, 198);
            this.expPlan.CustomHeaderSettings.SpecialTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expPlan.CustomHeaderSettings.TitleGradient = true;
            this.expPlan.CustomSettings.NormalBackColor = Color.FromArgb(214, 223, 247);
            this.expPlan.CustomSettings.NormalBorderColor = Color.White;
            this.expPlan.CustomSettings.SpecialBackColor = Color.FromArgb(192, 192, 255);
            this.expPlan.CustomSettings.SpecialBorderColor = Color.White;
            this.expPlan.ExpandedHeight = 89;
            this.expPlan.Font = new Font("Tahoma", 8.25F);
            this.expPlan.Items.AddRange(new Control[] {
                tiViewPlan,
                tiCreatePlan});
            this.expPlan.Location = new Point(12, 188);
            this.expPlan.Name = "expPlan";
            this.expPlan.Size = new Size(226, 32);
            this.expPlan.TabIndex = 4;
            this.expPlan.Text = "EXPPLAN";
            this.expPlan.TitleImage = global::DorraLor.FPQuality.Properties.Resources.scroll;
            // 
            // tiViewPlan
            // 
            tiViewPlan.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewPlan.BackColor = Color.Transparent;
            tiViewPlan.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewPlan.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewPlan.Image = null;
            tiViewPlan.Location = new Point(12, 42);
            tiViewPlan.Name = "tiViewPlan";
            tiViewPlan.Size = new Size(200, 16);
            tiViewPlan.TabIndex = 1;
            tiViewPlan.Text = "TIVIEWPLAN";
            tiViewPlan.TextAlign = ContentAlignment.TopLeft;
            tiViewPlan.UseVisualStyleBackColor = false;
            tiViewPlan.Click += new System.EventHandler(this.tiViewPlan_Click);
            // 
            // tiCreatePlan
            // 
            tiCreatePlan.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreatePlan.BackColor = Color.Transparent;
            tiCreatePlan.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreatePlan.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreatePlan.Image = null;
            tiCreatePlan.Location = new Point(12, 62);
            tiCreatePlan.Name = "tiCreatePlan";
            tiCreatePlan.Size = new Size(200, 16);
            tiCreatePlan.TabIndex = 0;
            tiCreatePlan.Text = "TICREATEPLAN";
            tiCreatePlan.TextAlign = ContentAlignment.TopLeft;
            tiCreatePlan.UseVisualStyleBackColor = false;
            tiCreatePlan.Click += new System.EventHandler(this.tiCreatePlan_Click);
            // 
            // expConformity
            // 
            this.expConformity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.expConformity.Animate = true;
            this.expConformity.AutoLayout = true;
            this.expConformity.Collapsed = true;
            this.expConformity.CustomHeaderSettings.NormalArrowDown = global::DorraLor.FPQuality.Properties.Resources.normal_expand;
            this.expConformity.CustomHeaderSettings.NormalArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.normal_expand_hot;
            this.expConformity.CustomHeaderSettings.NormalArrowUp = global::DorraLor.FPQuality.Properties.Resources.normal_collapse;
            this.expConformity.CustomHeaderSettings.NormalArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.normal_collapse_hot;
            this.expConformity.CustomHeaderSettings.NormalBackColor = Color.White;
            this.expConformity.CustomHeaderSettings.NormalBorderColor = Color.White;
            this.expConformity.CustomHeaderSettings.NormalGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expConformity.CustomHeaderSettings.NormalGradientStartColor = Color.White;
            this.expConformity.CustomHeaderSettings.NormalTitleColor = Color.FromArgb(33, 93, 198);
            this.expConformity.CustomHeaderSettings.NormalTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expConformity.CustomHeaderSettings.SpecialArrowDown = global::DorraLor.FPQuality.Properties.Resources.special_expand;
            this.expConformity.CustomHeaderSettings.SpecialArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.special_expand_hot;
            this.expConformity.CustomHeaderSettings.SpecialArrowUp = global::DorraLor.FPQuality.Properties.Resources.special_collapse;
            this.expConformity.CustomHeaderSettings.SpecialArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.special_collapse_hot;
            this.expConformity.CustomHeaderSettings.SpecialBackColor = Color.White;
            this.expConformity.CustomHeaderSettings.SpecialBorderColor = Color.White;
            this.expConformity.CustomHeaderSettings.SpecialGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expConformity.CustomHeaderSettings.SpecialGradientStartColor = Color.White;
            this.expConformity.CustomHeaderSettings.SpecialTitleColor = Color.FromArgb(33, 93, 198);
            this.expConformity.CustomHeaderSettings.SpecialTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expConformity.CustomHeaderSettings.TitleGradient = true;
            this.expConformity.CustomSettings.NormalBackColor = Color.FromArgb(214, 223, 247);
            this.expConformity.CustomSettings.NormalBorderColor = Color.White;
            this.expConformity.CustomSettings.SpecialBackColor = Color.FromArgb(192, 192, 255);
            this.expConformity.CustomSettings.SpecialBorderColor = Color.White;
            this.expConformity.ExpandedHeight = 129;
            this.expConformity.Font = new Font("Tahoma", 8.25F);
            this.expConformity.Items.AddRange(new Control[] {
                tiViewNonconfomity,
                tiCreateNonconformity,
                tiViewSolution,
                tiCreateSolution});
            this.expConformity.Location = new Point(12, 232);
            this.expConformity.Name = "expConformity";
            this.expConformity.Size = new Size(226, 32);
            this.expConformity.TabIndex = 5;
            this.expConformity.Text = "EXPCONFORMITY";
            this.expConformity.TitleImage = global::DorraLor.FPQuality.Properties.Resources.clipboard_error;
            // 
            // tiViewNonconfomity
            // 
            tiViewNonconfomity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewNonconfomity.BackColor = Color.Transparent;
            tiViewNonconfomity.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewNonconfomity.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewNonconfomity.Image = null;
            tiViewNonconfomity.Location = new Point(12, 42);
            tiViewNonconfomity.Name = "tiViewNonconfomity";
            tiViewNonconfomity.Size = new Size(200, 16);
            tiViewNonconfomity.TabIndex = 0;
            tiViewNonconfomity.Text = "TIVIEWNONCONFORMITY";
            tiViewNonconfomity.TextAlign = ContentAlignment.TopLeft;
            tiViewNonconfomity.UseVisualStyleBackColor = false;
            tiViewNonconfomity.Click += new System.EventHandler(this.tiViewNonconfomity_Click);
            // 
            // tiCreateNonconformity
            // 
            tiCreateNonconformity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreateNonconformity.BackColor = Color.Transparent;
            tiCreateNonconformity.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreateNonconformity.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreateNonconformity.Image = null;
            tiCreateNonconformity.Location = new Point(12, 62);
            tiCreateNonconformity.Name = "tiCreateNonconformity";
            tiCreateNonconformity.Size = new Size(200, 16);
            tiCreateNonconformity.TabIndex = 1;
            tiCreateNonconformity.Text = "TICREATENONCONFORMITY";
            tiCreateNonconformity.TextAlign = ContentAlignment.TopLeft;
            tiCreateNonconformity.UseVisualStyleBackColor = false;
            tiCreateNonconformity.Click += new System.EventHandler(this.tiCreateNonconformity_Click);
            // 
            // tiViewSolution
            // 
            tiViewSolution.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiViewSolution.BackColor = Color.Transparent;
            tiViewSolution.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiViewSolution.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiViewSolution.Image = ((Image)(resources.GetObject("tiViewSolution.Image")));
            tiViewSolution.Location = new Point(12, 82);
            tiViewSolution.Name = "tiViewSolution";
            tiViewSolution.Size = new Size(200, 16);
            tiViewSolution.TabIndex = 2;
            tiViewSolution.Text = "TIVIEWSOLUTION";
            tiViewSolution.TextAlign = ContentAlignment.TopLeft;
            tiViewSolution.UseVisualStyleBackColor = false;
            tiViewSolution.Click += new System.EventHandler(this.tiViewSolution_Click);
            // 
            // tiCreateSolution
            // 
            tiCreateSolution.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiCreateSolution.BackColor = Color.Transparent;
            tiCreateSolution.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiCreateSolution.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiCreateSolution.Image = ((Image)(resources.GetObject("tiCreateSolution.Image")));
            tiCreateSolution.Location = new Point(12, 102);
            tiCreateSolution.Name = "tiCreateSolution";
            tiCreateSolution.Size = new Size(200, 16);
            tiCreateSolution.TabIndex = 3;
            tiCreateSolution.Text = "TICREATESOLUTION";
            tiCreateSolution.TextAlign = ContentAlignment.TopLeft;
            tiCreateSolution.UseVisualStyleBackColor = false;
            tiCreateSolution.Click += new System.EventHandler(this.tiCreateSolution_Click);
            // 
            // expJob
            // 
            this.expJob.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.expJob.Animate = true;
            this.expJob.AutoLayout = true;
            this.expJob.Collapsed = true;
            this.expJob.CustomHeaderSettings.NormalArrowDown = global::DorraLor.FPQuality.Properties.Resources.normal_expand;
            this.expJob.CustomHeaderSettings.NormalArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.normal_expand_hot;
            this.expJob.CustomHeaderSettings.NormalArrowUp = global::DorraLor.FPQuality.Properties.Resources.normal_collapse;
            this.expJob.CustomHeaderSettings.NormalArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.normal_collapse_hot;
            this.expJob.CustomHeaderSettings.NormalBackColor = Color.White;
            this.expJob.CustomHeaderSettings.NormalBorderColor = Color.White;
            this.expJob.CustomHeaderSettings.NormalGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expJob.CustomHeaderSettings.NormalGradientStartColor = Color.White;
            this.expJob.CustomHeaderSettings.NormalTitleColor = Color.FromArgb(33, 93, 198);
            this.expJob.CustomHeaderSettings.NormalTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expJob.CustomHeaderSettings.SpecialArrowDown = global::DorraLor.FPQuality.Properties.Resources.special_expand;
            this.expJob.CustomHeaderSettings.SpecialArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.special_expand_hot;
            this.expJob.CustomHeaderSettings.SpecialArrowUp = global::DorraLor.FPQuality.Properties.Resources.special_collapse;
            this.expJob.CustomHeaderSettings.SpecialArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.special_collapse_hot;
            this.expJob.CustomHeaderSettings.SpecialBackColor = Color.White;
            this.expJob.CustomHeaderSettings.SpecialBorderColor = Color.White;
            this.expJob.CustomHeaderSettings.SpecialGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expJob.CustomHeaderSettings.SpecialGradientStartColor = Color.White;
            this.expJob.CustomHeaderSettings.SpecialTitleColor = Color.FromArgb(33, 93, 198);
            this.expJob.CustomHeaderSettings.SpecialTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expJob.CustomHeaderSettings.TitleGradient = true;
            this.expJob.CustomSettings.NormalBackColor = Color.FromArgb(214, 223, 247);
            this.expJob.CustomSettings.NormalBorderColor = Color.White;
            this.expJob.CustomSettings.SpecialBackColor = Color.FromArgb(192, 192, 255);
            this.expJob.CustomSettings.SpecialBorderColor = Color.White;
            this.expJob.ExpandedHeight = 145;
            this.expJob.Font = new Font("Tahoma", 8.25F);
            this.expJob.Items.AddRange(new Control[] {
                tiImportJob,
                tiListJob,
                this.cbListJobProduction,
                this.cbListJobHistory});
            this.expJob.Location = new Point(12, 276);
            this.expJob.Name = "expJob";
            this.expJob.Size = new Size(226, 32);
            this.expJob.TabIndex = 7;
            this.expJob.Text = "EXPJOB";
            this.expJob.TitleImage = global::DorraLor.FPQuality.Properties.Resources.job;
            // 
            // tiImportJob
            // 
            tiImportJob.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiImportJob.BackColor = Color.Transparent;
            tiImportJob.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiImportJob.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiImportJob.Image = null;
            tiImportJob.Location = new Point(12, 42);
            tiImportJob.Name = "tiImportJob";
            tiImportJob.Size = new Size(200, 16);
            tiImportJob.TabIndex = 0;
            tiImportJob.Text = "TIIMPORTJOB";
            tiImportJob.TextAlign = ContentAlignment.TopLeft;
            tiImportJob.UseVisualStyleBackColor = false;
            tiImportJob.Click += new System.EventHandler(this.tiImportJob_Click);
            // 
            // tiListJob
            // 
            tiListJob.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiListJob.BackColor = Color.Transparent;
            tiListJob.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiListJob.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiListJob.Image = null;
            tiListJob.Location = new Point(12, 62);
            tiListJob.Name = "tiListJob";
            tiListJob.Size = new Size(200, 16);
            tiListJob.TabIndex = 2;
            tiListJob.Text = "TILISTJOB";
            tiListJob.TextAlign = ContentAlignment.TopLeft;
            tiListJob.UseVisualStyleBackColor = false;
            tiListJob.Click += new System.EventHandler(this.tiListJob_Click);
            // 
            // cbListJobProduction
            // 
            this.cbListJobProduction.Checked = true;
            this.cbListJobProduction.CheckState = CheckState.Checked;
            this.cbListJobProduction.Location = new Point(12, 82);
            this.cbListJobProduction.Name = "cbListJobProduction";
            this.cbListJobProduction.Size = new Size(104, 24);
            this.cbListJobProduction.TabIndex = 3;
            this.cbListJobProduction.Text = "CBLISTJOBPRODUCTION";
            this.cbListJobProduction.UseVisualStyleBackColor = true;
            // 
            // cbListJobHistory
            // 
            this.cbListJobHistory.Location = new Point(12, 110);
            this.cbListJobHistory.Name = "cbListJobHistory";
            this.cbListJobHistory.Size = new Size(104, 24);
            this.cbListJobHistory.TabIndex = 4;
            this.cbListJobHistory.Text = "CBLISTJOBHISTORY";
            this.cbListJobHistory.UseVisualStyleBackColor = true;
            // 
            // expInfo
            // 
            this.expInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.expInfo.Animate = true;
            this.expInfo.AutoLayout = true;
            this.expInfo.Collapsed = true;
            this.expInfo.CustomHeaderSettings.NormalArrowDown = global::DorraLor.FPQuality.Properties.Resources.normal_expand;
            this.expInfo.CustomHeaderSettings.NormalArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.normal_expand_hot;
            this.expInfo.CustomHeaderSettings.NormalArrowUp = global::DorraLor.FPQuality.Properties.Resources.normal_collapse;
            this.expInfo.CustomHeaderSettings.NormalArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.normal_collapse_hot;
            this.expInfo.CustomHeaderSettings.NormalBackColor = Color.White;
            this.expInfo.CustomHeaderSettings.NormalBorderColor = Color.White;
            this.expInfo.CustomHeaderSettings.NormalGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expInfo.CustomHeaderSettings.NormalGradientStartColor = Color.White;
            this.expInfo.CustomHeaderSettings.NormalTitleColor = Color.FromArgb(33, 93, 198);
            this.expInfo.CustomHeaderSettings.NormalTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expInfo.CustomHeaderSettings.SpecialArrowDown = global::DorraLor.FPQuality.Properties.Resources.special_expand;
            this.expInfo.CustomHeaderSettings.SpecialArrowDownHot = global::DorraLor.FPQuality.Properties.Resources.special_expand_hot;
            this.expInfo.CustomHeaderSettings.SpecialArrowUp = global::DorraLor.FPQuality.Properties.Resources.special_collapse;
            this.expInfo.CustomHeaderSettings.SpecialArrowUpHot = global::DorraLor.FPQuality.Properties.Resources.special_collapse_hot;
            this.expInfo.CustomHeaderSettings.SpecialBackColor = Color.White;
            this.expInfo.CustomHeaderSettings.SpecialBorderColor = Color.White;
            this.expInfo.CustomHeaderSettings.SpecialGradientEndColor = Color.FromArgb(200, 212, 247);
            this.expInfo.CustomHeaderSettings.SpecialGradientStartColor = Color.White;
            this.expInfo.CustomHeaderSettings.SpecialTitleColor = Color.FromArgb(33, 93, 198);
            this.expInfo.CustomHeaderSettings.SpecialTitleHotColor = Color.FromArgb(66, 142, 255);
            this.expInfo.CustomHeaderSettings.TitleGradient = true;
            this.expInfo.CustomSettings.NormalBackColor = Color.FromArgb(214, 223, 247);
            this.expInfo.CustomSettings.NormalBorderColor = Color.White;
            this.expInfo.CustomSettings.SpecialBackColor = Color.FromArgb(192, 192, 255);
            this.expInfo.CustomSettings.SpecialBorderColor = Color.White;
            this.expInfo.ExpandedHeight = 69;
            this.expInfo.Font = new Font("Tahoma", 8.25F);
            this.expInfo.Items.AddRange(new Control[] {
                tiInfoAbout});
            this.expInfo.Location = new Point(12, 320);
            this.expInfo.Name = "expInfo";
            this.expInfo.Size = new Size(226, 32);
            this.expInfo.TabIndex = 8;
            this.expInfo.Text = "EXPINFO";
            this.expInfo.TitleImage = global::DorraLor.FPQuality.Properties.Resources.about;
            // 
            // tiInfoAbout
            // 
            tiInfoAbout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tiInfoAbout.BackColor = Color.Transparent;
            tiInfoAbout.CustomSettings.HotLinkColor = Color.FromArgb(66, 142, 255);
            tiInfoAbout.CustomSettings.LinkColor = Color.FromArgb(33, 93, 198);
            tiInfoAbout.Image = null;
            tiInfoAbout.Location = new Point(12, 42);
            tiInfoAbout.Name = "tiInfoAbout";
            tiInfoAbout.Size = new Size(200, 16);
            tiInfoAbout.TabIndex = 0;
            tiInfoAbout.Text = "TIINFOABOUT";
            tiInfoAbout.TextAlign = ContentAlignment.TopLeft;
            tiInfoAbout.UseVisualStyleBackColor = false;
            tiInfoAbout.Click += new System.EventHandler(this.tiInfoAbout_Click);
            // 
            // tsTabStrip
            // 
            this.tsTabStrip.Dock = DockStyle.Fill;
            this.tsTabStrip.Font = new Font("Tahoma", 8.25F);
            this.tsTabStrip.Location = new Point(0, 0);
            this.tsTabStrip.Name = "tsTabStrip";
            this.tsTabStrip.Size = new Size(759, 564);
            this.tsTabStrip.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1010, 564);
            this.Controls.Add(scnMain);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "CAPTION";
            scnMain.Panel1.ResumeLayout(false);
            scnMain.Panel2.ResumeLayout(false);
            scnMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tpnTaskPane)).EndInit();
            tpnTaskPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expAccount)).EndInit();
            this.expAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expCheck)).EndInit();
            this.expCheck.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expUtensil)).EndInit();
            this.expUtensil.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expPhase)).EndInit();
            this.expPhase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expPlan)).EndInit();
            this.expPlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expConformity)).EndInit();
            this.expConformity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expJob)).EndInit();
            this.expJob.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expInfo)).EndInit();
            this.expInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsTabStrip)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DorraLor.FPQuality.Components.TabStrip tsTabStrip;
        private CheckBox cbListJobProduction;
        private CheckBox cbListJobHistory;
        private Expando expAccount;
        private Expando expCheck;
        private Expando expUtensil;
        private Expando expPhase;
        private Expando expPlan;
        private Expando expConformity;
        private Expando expJob;
        private Expando expInfo;
    }
}
