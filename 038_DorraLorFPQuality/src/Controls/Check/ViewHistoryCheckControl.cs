/*
 * Lists a job's quality check history in a details list view, one group per check set, taking the
 * sets phase by phase from a sorted collection. Five checked-on-click toolbar buttons act as
 * status filters, and each click rebuilds the whole list from the collection. Selecting exactly
 * one row enables the info button. The info button or a double click opens a property form for
 * that row's check, and the form is chosen by whether the check has item info and whether the job
 * is in production.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DorraLor.Core;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.DataSources;
using DorraLor.FPQuality.Forms.Check;

namespace DorraLor.FPQuality.Controls.Check
{
	/// <summary>
	/// Vista su un controllo di qualità (visualizza tutti gli elementi di tutti i controlli)
	/// </summary>
	public class ViewHistoryCheckControl : TabStripControl
	{
		private const string ControlLabelPrefix = "TSIVIEWHISTORYCHECK_";

		private readonly IJob _job;
		private readonly JobQualityHistoryCheckSetDataSourceCollection _setCollection;

		#region Costruttori

		public ViewHistoryCheckControl(TabStrip container, DLKitDataSource dataSource, IJob job)
			: base(container, dataSource)
		{
			InitializeComponent();

			Dock = DockStyle.Fill;

			Translator.Run(ControlLabelPrefix, this, true);
			Translator.Run(ControlLabelPrefix, tsMain);
			Translator.Run(ControlLabelPrefix, lvChecks);
					
			_job = job;
			_setCollection = new JobQualityHistoryCheckSetDataSourceCollection(job.GetQualitySetHistory());
			// Sorting before FillListView makes the phase and set order of the first fill follow
			// the collection's sort order.
			_setCollection.Sort();

			// Widths are fractions of the list's current width that sum to 1.0, truncated to int:
			// at the designer width of 580 they give 174, 87, 87, 87, 87 and 58. Columns[4] is the
			// phase column and Columns[5] the user column, but their display indices put user
			// before phase on screen.
			double w = lvChecks.Width;
			lvChecks.Columns[0].Width = (int) (w * 0.3);
			lvChecks.Columns[1].Width = (int) (w * 0.15);
			lvChecks.Columns[2].Width = (int) (w * 0.15);
			lvChecks.Columns[3].Width = (int) (w * 0.15);
			lvChecks.Columns[4].Width = (int) (w * 0.15);
			lvChecks.Columns[5].Width = (int) (w * 0.1);
			
			FillListView();
			
			// The filters are hooked up after the first fill, so the constructor fills the list
			// only once.
			tsbShowCompliant.Click += OnFilterCheck;
			tsbShowNotCompliant.Click += OnFilterCheck;
			tsbShowNotCompliantSolved.Click += OnFilterCheck;
			tsbShowNotVerified.Click += OnFilterCheck;
			tsbShowNotExecuted.Click += OnFilterCheck;
		}

		#endregion

		#region Comandi pulsanti

		private void FillListView()
		{		
			// BeginUpdate stops redrawing while the list is rebuilt, and the finally block always
			// calls EndUpdate to turn it back on, even on failure.
			lvChecks.BeginUpdate();
			try
			{
				lvChecks.Items.Clear();
				foreach(string phase in _setCollection.Phases)
					foreach(JobQualityHistoryCheckSetDataSource set in _setCollection.FilterByPhase(phase))
					{
						ListViewGroup g = new ListViewGroup(set.Description, HorizontalAlignment.Left);
						// Each Add puts the item straight into the list view. (Mono's
						// ListViewItemCollection(owner) keeps a list of its own, so lvChecks.Items is
						// used itself.)
						ListView.ListViewItemCollection items = lvChecks.Items;
						// Each button's Checked state is passed negated; all five start checked,
						// so the first fill passes false for every status.
						foreach (JobQualityHistoryCheckDataSource check in set.FilterCheckByStatus(!tsbShowCompliant.Checked, !tsbShowNotCompliant.Checked, !tsbShowNotCompliantSolved.Checked, !tsbShowNotVerified.Checked, !tsbShowNotExecuted.Checked))
						{
							ListViewItem item = new ListViewItem(check.Name, g);
							item.Tag = check;
							// The sub-items follow the column order: sampling, status,
							// verification date, phase, account.
							item.SubItems.AddRange(new string[]
							                       	{
							                       		check.Sampling,
							                       		check.StatusDescription,
							                       		check.VerificationDateDescription,
							                       		check.Phase,
							                       		check.Account
							                       	});
							items.Add(item);
						}
						if (items.Count > 0)
							lvChecks.Groups.Add(g);
					}
			}
			catch
			{
				// On any failure the list is emptied rather than left half built, and the
				// exception is rethrown to the caller.
				lvChecks.Items.Clear();
				throw;
			}
			finally
			{
				lvChecks.EndUpdate();
			}
		}

		private void OnFilterCheck(object sender, EventArgs e)
		{
			FillListView();
		}

		private void tsbInfo_Click(object sender, EventArgs e)
		{
			try
			{
				JobQualityHistoryCheckDataSource value = Selection;
				// Nothing happens unless exactly one row is selected and its check has a job.
				if (value != null && value.Job != null)
				{
					Form f = null;

					string root = DataSource.QualityRoot;
					// Checks with item info get a production or a history item form depending on
					// the job status; all others get the plain check form.
					if (value.JobItemInfo != null)
					{
						if (value.Job.Status == JobStatus.Production)
							f = new JobItemInfoProductionCheckPropertyForm(value, root);
						else
							f = new JobItemInfoHistoryCheckPropertyForm(value, root);
					}
					else
						f = new JobCheckPropertyForm(value, root);
						
					// The using block disposes the modal form once it closes.
					using (f)
						f.ShowDialog();
				}
			}
			catch(Exception ex)
			{
				// Errors from building or showing the form are reported in a message box and not
				// passed on.
				FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
			}
		}

		private void lvChecks_DoubleClick(object sender, EventArgs e)
		{
			tsbInfo_Click(sender, e);
		}

		private void lvChecks_SelectedIndexChanged(object sender, EventArgs e)
		{
			// MultiSelect is off, so Current is non-null only for a single selected row whose tag
			// carries a non-null Source.
			tsbInfo.Enabled = (Current != null);
		}

		#endregion

		#region Proprietà

		public string Caption
		{
			get
			{
				try
				{
					return Translator.Run("TSIVIEWHISTORYCHECK_CAPTION", new Translator.Argument("JOB", _job.Name));
				}
				catch
				{
					// A failed translation or job name lookup yields an empty caption.
					return string.Empty;
				}
			}
		}

		public IJob Job
		{
			get { return _job; }
		}

		private JobQualityHistoryCheckDataSource Selection
		{
			get
			{
				if (lvChecks.SelectedItems.Count == 1)
					return lvChecks.SelectedItems[0].Tag as JobQualityHistoryCheckDataSource;
				else
					return null;
			}
		}

		private IJobQualityHistoryCheckExec Current
		{
			get
			{
				if (lvChecks.SelectedItems.Count == 1)
				{
					JobQualityHistoryCheckDataSource set = lvChecks.SelectedItems[0].Tag as JobQualityHistoryCheckDataSource;
					if (set != null)
						return set.Source;
				}
				return null;
			}
		}

		#endregion
		#region Codice generato da Progettazione componenti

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

		private System.Windows.Forms.ListView lvChecks;
		private System.Windows.Forms.ToolStripButton tsbShowCompliant;
		private System.Windows.Forms.ToolStripButton tsbShowNotCompliant;
		private System.Windows.Forms.ToolStripButton tsbShowNotVerified;
		private System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.ToolStripButton tsbInfo;
		private System.Windows.Forms.ToolStripButton tsbShowNotExecuted;
		private System.Windows.Forms.ToolStripButton tsbShowNotCompliantSolved;

		/// <summary> 
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.ColumnHeader lvCchCheckName;
			System.Windows.Forms.ToolStripContainer tscMain;
			System.Windows.Forms.ColumnHeader lvCchCheckFrequency;
			System.Windows.Forms.ColumnHeader lvCchStatus;
			System.Windows.Forms.ColumnHeader lvCchVerificationDate;
			System.Windows.Forms.ColumnHeader lvCchUser;
			System.Windows.Forms.ToolStripSeparator tssSeparator1;
			System.Windows.Forms.ColumnHeader lvCchPhase;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewHistoryCheckControl));
			this.lvChecks = new System.Windows.Forms.ListView();
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbShowCompliant = new System.Windows.Forms.ToolStripButton();
			this.tsbShowNotCompliant = new System.Windows.Forms.ToolStripButton();
			this.tsbShowNotCompliantSolved = new System.Windows.Forms.ToolStripButton();
			this.tsbShowNotVerified = new System.Windows.Forms.ToolStripButton();
			this.tsbShowNotExecuted = new System.Windows.Forms.ToolStripButton();
			this.tsbInfo = new System.Windows.Forms.ToolStripButton();
			lvCchCheckName = new System.Windows.Forms.ColumnHeader();
			tscMain = new System.Windows.Forms.ToolStripContainer();
			lvCchCheckFrequency = new System.Windows.Forms.ColumnHeader();
			lvCchStatus = new System.Windows.Forms.ColumnHeader();
			lvCchVerificationDate = new System.Windows.Forms.ColumnHeader();
			lvCchUser = new System.Windows.Forms.ColumnHeader();
			tssSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			lvCchPhase = new System.Windows.Forms.ColumnHeader();
			tscMain.ContentPanel.SuspendLayout();
			tscMain.TopToolStripPanel.SuspendLayout();
			tscMain.SuspendLayout();
			this.tsMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvCchCheckName
			// 
			lvCchCheckName.Text = "LVCHCHECKNAME";
			// 
			// tscMain
			// 
			// 
			// tscMain.BottomToolStripPanel
			// 
			tscMain.BottomToolStripPanelVisible = false;
			// 
			// tscMain.ContentPanel
			// 
			tscMain.ContentPanel.Controls.Add(this.lvChecks);
			tscMain.ContentPanel.Size = new System.Drawing.Size(580, 425);
			tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
			tscMain.LeftToolStripPanelVisible = false;
			tscMain.Location = new System.Drawing.Point(0, 0);
			tscMain.Name = "tscMain";
			tscMain.RightToolStripPanelVisible = false;
			tscMain.Size = new System.Drawing.Size(580, 450);
			tscMain.TabIndex = 0;
			tscMain.Text = "toolStripContainer1";
			// 
			// tscMain.TopToolStripPanel
			// 
			tscMain.TopToolStripPanel.Controls.Add(this.tsMain);
			// 
			// lvChecks
			// 
			this.lvChecks.AutoArrange = false;
			this.lvChecks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            lvCchCheckName,
            lvCchCheckFrequency,
            lvCchStatus,
            lvCchVerificationDate,
            lvCchPhase,
            lvCchUser});
			this.lvChecks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvChecks.FullRowSelect = true;
			this.lvChecks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvChecks.Location = new System.Drawing.Point(0, 0);
			this.lvChecks.MultiSelect = false;
			this.lvChecks.Name = "lvChecks";
			this.lvChecks.Size = new System.Drawing.Size(580, 425);
			this.lvChecks.TabIndex = 0;
			this.lvChecks.UseCompatibleStateImageBehavior = false;
			this.lvChecks.View = System.Windows.Forms.View.Details;
			this.lvChecks.DoubleClick += new System.EventHandler(this.lvChecks_DoubleClick);
			this.lvChecks.SelectedIndexChanged += new System.EventHandler(this.lvChecks_SelectedIndexChanged);
			// 
			// lvCchCheckFrequency
			// 
			lvCchCheckFrequency.Text = "LVCHCHECKFREQUENCY";
			// 
			// lvCchStatus
			// 
			lvCchStatus.Text = "LVCHCHECKSTATUS";
			// 
			// lvCchVerificationDate
			// 
			lvCchVerificationDate.Text = "LVCHCHECKDATE";
			// 
			// lvCchUser
			// 
			lvCchUser.DisplayIndex = 4;
			lvCchUser.Text = "LVCHCHECKUSER";
			// 
			// tsMain
			// 
			this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbShowCompliant,
            this.tsbShowNotCompliant,
            this.tsbShowNotCompliantSolved,
            this.tsbShowNotVerified,
            this.tsbShowNotExecuted,
            tssSeparator1,
            this.tsbInfo});
			this.tsMain.Location = new System.Drawing.Point(3, 0);
			this.tsMain.Name = "tsMain";
			this.tsMain.Size = new System.Drawing.Size(156, 25);
			this.tsMain.TabIndex = 0;
			// 
			// tsbShowCompliant
			// 
			this.tsbShowCompliant.Checked = true;
			this.tsbShowCompliant.CheckOnClick = true;
			this.tsbShowCompliant.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbShowCompliant.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowCompliant.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_check;
			this.tsbShowCompliant.Name = "tsbShowCompliant";
			this.tsbShowCompliant.Size = new System.Drawing.Size(23, 22);
			this.tsbShowCompliant.Text = "TSBSHOWCOMPLIANT";
			// 
			// tsbShowNotCompliant
			// 
			this.tsbShowNotCompliant.Checked = true;
			this.tsbShowNotCompliant.CheckOnClick = true;
			this.tsbShowNotCompliant.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbShowNotCompliant.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowNotCompliant.Image = ((System.Drawing.Image)(resources.GetObject("tsbShowNotCompliant.Image")));
			this.tsbShowNotCompliant.Name = "tsbShowNotCompliant";
			this.tsbShowNotCompliant.Size = new System.Drawing.Size(23, 22);
			this.tsbShowNotCompliant.Text = "TSBSHOWNOTCOMPLIANT";
			// 
			// tsbShowNotCompliantSolved
			// 
			this.tsbShowNotCompliantSolved.Checked = true;
			this.tsbShowNotCompliantSolved.CheckOnClick = true;
			this.tsbShowNotCompliantSolved.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbShowNotCompliantSolved.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowNotCompliantSolved.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_solution;
			this.tsbShowNotCompliantSolved.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsbShowNotCompliantSolved.Name = "tsbShowNotCompliantSolved";
			this.tsbShowNotCompliantSolved.Size = new System.Drawing.Size(23, 22);
			this.tsbShowNotCompliantSolved.Text = "TSBSHOWNOTCOMPLIANTSOLVED";
			// 
			// tsbShowNotVerified
			// 
			this.tsbShowNotVerified.Checked = true;
			this.tsbShowNotVerified.CheckOnClick = true;
			this.tsbShowNotVerified.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbShowNotVerified.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowNotVerified.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_square;
			this.tsbShowNotVerified.Name = "tsbShowNotVerified";
			this.tsbShowNotVerified.Size = new System.Drawing.Size(23, 22);
			this.tsbShowNotVerified.Text = "TSBSHOWNOTVERIFIED";
			// 
			// tsbShowNotExecuted
			// 
			this.tsbShowNotExecuted.Checked = true;
			this.tsbShowNotExecuted.CheckOnClick = true;
			this.tsbShowNotExecuted.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbShowNotExecuted.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowNotExecuted.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_star;
			this.tsbShowNotExecuted.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbShowNotExecuted.Name = "tsbShowNotExecuted";
			this.tsbShowNotExecuted.Size = new System.Drawing.Size(23, 22);
			this.tsbShowNotExecuted.Text = "TSBSHOWNOTEXECUTED";
			// 
			// tssSeparator1
			// 
			tssSeparator1.Name = "tssSeparator1";
			tssSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbInfo
			// 
			this.tsbInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbInfo.Enabled = false;
			this.tsbInfo.Image = global::DorraLor.FPQuality.Properties.Resources.info;
			this.tsbInfo.Name = "tsbInfo";
			this.tsbInfo.Size = new System.Drawing.Size(23, 22);
			this.tsbInfo.Text = "TSBINFO";
			this.tsbInfo.Click += new System.EventHandler(this.tsbInfo_Click);
			// 
			// lvCchPhase
			// 
			lvCchPhase.DisplayIndex = 5;
			lvCchPhase.Text = "LVCHCHECKPHASE";
			// 
			// ViewHistoryCheckControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(tscMain);
			this.Name = "ViewHistoryCheckControl";
			this.Size = new System.Drawing.Size(580, 450);
			tscMain.ContentPanel.ResumeLayout(false);
			tscMain.TopToolStripPanel.ResumeLayout(false);
			tscMain.TopToolStripPanel.PerformLayout();
			tscMain.ResumeLayout(false);
			tscMain.PerformLayout();
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
