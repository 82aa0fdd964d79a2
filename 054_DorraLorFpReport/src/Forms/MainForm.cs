using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using C1.C1Preview;
using C1.C1Preview.Export;
using C1.Win.C1Preview;
using DorraLor.Core.FPPro;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Utilities;
using DorraLor.FpReport.Wpf.CC;
using FppTranslator;

namespace DorraLor.FpReport.Forms
{
    /// <summary>
    /// The report window of one job. On the left the option panel of the mode (MainMenuDocCE for
    /// the CE documents, MainMenuExp otherwise), on the right the preview of the generated
    /// documents. Generate builds one document per report checked in the panel; PDF saves the
    /// generated documents to a file. In the workShop and EXPORT_GEST modes the workshop PDFs are
    /// written as soon as the window opens, and the window closes by itself.
    /// </summary>
    public class MainForm : Form
    {
        private readonly string _jobName;
        private readonly FpReportParamObject _fpParams;
        private readonly string _labelList;
        private readonly C1MultiDocument _doc = new C1MultiDocument();

        private MainMenuExp _mainMenuExp;
        private MainMenuDocCE _mainMenuDocCE;
        private bool _rendererReady;

        private ElementHost _menuHost;
        private C1PreviewPane _preview;
        private Button _btnGenerate;
        private Button _btnExportPdf;
        private Button _btnClose;
        private Label _lblStatus;

        /// <summary>
        /// The job name as the caller gave it.
        /// </summary>
        public string ExternJobNama { get; set; }

        public MainForm(string jobName, FpReportParamObject fpo, string labelList)
        {
            _jobName = jobName;
            _fpParams = fpo ?? new FpReportParamObject();
            _labelList = labelList ?? string.Empty;
            InitializeComponent();
        }

        /// <summary>
        /// True in the modes that generate the CE documents.
        /// </summary>
        public bool IsDocCeMode
        {
            get
            {
                return _fpParams.fpReportMode == FpReportParamObject.FpReportMode.DOC_CE
                    || _fpParams.fpReportMode == FpReportParamObject.FpReportMode.MATRICOLA_CE;
            }
        }

        /// <summary>
        /// True in the modes that only write the workshop PDFs and close.
        /// </summary>
        public bool IsPdfOnlyMode
        {
            get
            {
                return _fpParams.fpReportMode == FpReportParamObject.FpReportMode.workShop
                    || _fpParams.fpReportMode == FpReportParamObject.FpReportMode.EXPORT_GEST;
            }
        }

        private void InitializeComponent()
        {
            this.Text = FppTranslatorMsg.GetValue("STAMPA", "") + " - " + _jobName;
            this.Size = new Size(1200, 850);
            this.StartPosition = FormStartPosition.CenterScreen;

            _menuHost = new ElementHost();
            _menuHost.Dock = DockStyle.Left;
            _menuHost.Width = 340;

            _preview = new C1PreviewPane();
            _preview.Dock = DockStyle.Fill;
            _preview.Document = _doc;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.FlowDirection = FlowDirection.RightToLeft;

            _btnClose = new Button();
            _btnClose.Text = FppTranslatorMsg.GetValue("CHIUDI", "");
            _btnClose.Click += (s, e) => Close();
            _btnExportPdf = new Button();
            _btnExportPdf.Text = "PDF";
            _btnExportPdf.Click += (s, e) => ExportPdf();
            _btnGenerate = new Button();
            _btnGenerate.Text = FppTranslatorMsg.GetValue("GENERA", "");
            _btnGenerate.Click += (s, e) => GenerateDocuments();
            buttons.Controls.Add(_btnClose);
            buttons.Controls.Add(_btnExportPdf);
            buttons.Controls.Add(_btnGenerate);

            _lblStatus = new Label();
            _lblStatus.Dock = DockStyle.Bottom;
            _lblStatus.Height = 20;

            this.Controls.Add(_preview);
            this.Controls.Add(_menuHost);
            this.Controls.Add(_lblStatus);
            this.Controls.Add(buttons);

            this.Load += MainForm_Load;
            this.Shown += MainForm_Shown;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            ConfigRead.CheckConfigFileCompatibility();
            CurrentJob.JobName = _jobName;
            if (IsDocCeMode)
            {
                _mainMenuDocCE = new MainMenuDocCE();
                _menuHost.Child = _mainMenuDocCE;
                RendererDocCE.InitializeRenderDocCE(_doc, _mainMenuDocCE, out _rendererReady, _fpParams);
            }
            else
            {
                _mainMenuExp = new MainMenuExp();
                _menuHost.Child = _mainMenuExp;
                RendererCutList.InitializeRender(_doc, _mainMenuExp, out _rendererReady, _fpParams, _labelList);
            }
            _btnGenerate.Enabled = _rendererReady;
            _btnExportPdf.Enabled = _rendererReady;
            if (!_rendererReady)
                _lblStatus.Text = FppTranslatorMsg.GetValue("ERRORE", "") + ": " + _jobName;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (IsPdfOnlyMode)
            {
                if (_rendererReady)
                    WriteWorkshopPdfs();
                Close();
            }
        }

        /// <summary>
        /// Builds the documents checked in the option panel and shows them in the preview.
        /// </summary>
        public void GenerateDocuments()
        {
            if (!_rendererReady)
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                _doc.Clear();
                if (IsDocCeMode)
                    RendererDocCE.GenerateReport(_fpParams.fpReportMode);
                else
                {
                    RendererCutList.GenerateReport();
                    // The OPTA/LSTA files are written back for the lists checked in the panel.
                    RendererCutList.SaveItemsData();
                }
                _doc.Generate();
                _preview.Document = _doc;
                _lblStatus.Text = string.Format("{0}: {1}", FppTranslatorMsg.GetValue("DOCUMENTI", ""), _doc.Items.Count);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves the generated documents, in the order of the preview, to the PDF file the user
        /// chooses.
        /// </summary>
        public void ExportPdf()
        {
            if (_doc.Items.Count == 0)
                return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "PDF|*.pdf";
                dlg.FileName = _jobName + ".pdf";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    _doc.Export(dlg.FileName, new PdfExportProvider(), new OutputRange(), false);
            }
        }

        /// <summary>
        /// Writes the workshop PDFs of the job into CurrentJob.ws\job. With no workshop folder set,
        /// the job folder's parent (FPProIni.System.JobPath) is used, so the PDFs land in the job
        /// folder.
        /// </summary>
        private void WriteWorkshopPdfs()
        {
            if (string.IsNullOrEmpty(CurrentJob.ws))
                CurrentJob.ws = FPProIni.System.JobPath;
            Cursor = Cursors.WaitCursor;
            try
            {
                RendererCutList.Ws_GeneratePdf(null, _mainMenuExp);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
