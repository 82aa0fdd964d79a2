/*
 * Edits report-style configuration tables (report type, report style, front cover, back cover and
 * page style), each held in its own DataTable and shown on its own tab. Each table is loaded only
 * when its tab is first opened and found empty. When the user leaves a tab, any row whose RowState
 * value is 1 triggers a prompt: Yes runs the tab's insert and update buttons, and either answer
 * then runs its reload button. The image helpers at the end turn a background image into a byte
 * array and build a scaled preview for tooltips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraRichEdit.API.Native;
using BRISATO;
using DevExpress.XtraEditors;

namespace FPOffer.Form
{
    public partial class ConfStyle : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Designer container for components created by InitializeComponent; null until that call
        /// fills it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Rows of the report type table; an empty table is what tells the tab handlers that it
        /// still needs to be loaded.
        /// </summary>
        DataTable _dataTable_ReportType = new DataTable();
        bool _treeListReportType_FocusedNodeChanging = false;

        /// <summary>
        /// Rows of the report style table; the front cover, back cover and page style tabs load it
        /// too when it is still empty.
        /// </summary>
        DataTable _dataTable_ReportStyle = new DataTable();
        bool _treeListReportStyle_FocusedNodeChanging = false;

        /// <summary>
        /// Front cover style rows; unlike the other tables, it has no FocusedNodeChanging flag.
        /// </summary>
        DataTable _dataTable_StyleCoverFront = new DataTable();

        DataTable _dataTable_StyleCoverBack = new DataTable();
        bool _treeListStyleCoverBack_FocusedNodeChanging = false;

        DataTable _dataTable_StylePage = new DataTable();
        bool _treeListStylePage_FocusedNodeChanging = false;

        /// <summary>
        /// Arguments given to the second constructor; the parameterless constructor leaves this
        /// null.
        /// </summary>
        public string[] _args;
        public ConfStyle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the arguments after InitializeComponent; the showOnlyCoversAndStylePage flag is
        /// tested, but its branch does nothing.
        /// </summary>
        public ConfStyle(bool showOnlyCoversAndStylePage, string[] args)
        {
            InitializeComponent();
            _args = args;
            if (showOnlyCoversAndStylePage)
            {
            }
        }

        /// <summary>
        /// Runs when the form loads: it sets the tab captions, fills the general data and restores
        /// the two style folders. Any exception is only logged, so the form still opens, possibly
        /// only partly set up.
        /// </summary>
        private void ConfStyle_Load(object sender, EventArgs e)
        {
            try
            {
                xtraTabPageReportType.Text = "Tabella: ReportType";
                xtraTabPageReportStyle.Text = "Tabella: ReportStyle";
                xtraTabPageStyleCoverFront.Text = "Tabella: StyleCoverFront";
                xtraTabPageStyleCoverBack.Text = "Tabella: StyleCoverBack";
                xtraTabPageStylePage.Text = "Tabella: StylePage";

                fillDatiGenerali();

                // The input and output style folders are restored separately; if the first call
                // throws, the second is skipped because both share one try block.
                RestoreRisorseEsterne.RestoreDefaultForlder(RestoreRisorseEsterne.ForlderName._OneOfferStyleIn);
                RestoreRisorseEsterne.RestoreDefaultForlder(RestoreRisorseEsterne.ForlderName._OneOfferStyleOut);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs after the selected tab has changed, once the Changing handler below has finished
        /// for the page being left. It loads each table lazily: the table is read only if it has no
        /// rows. A table that is really empty in the database is therefore read again every time
        /// its tab is opened.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            try
            {
                if (e.Page == xtraTabPageReportType)
                {
                    // This reminder appears every time the report type tab is opened, before the
                    // table is loaded, so the user sees it even when the data is already there.
                    string message = "Qualora è necessario implementare più cover per il multilingua occorre rispettare la seguente convenzione:\r\n" +
                        "1) in [reporttype] creare per ogni lingua i 4 record (2 per il preventivo + 2 per l'ordine)\r\n" +
                        "[1, 2, 3, 4] -> ITA\r\n[5, 6, 7, 8] -> ESP\r\n[9, 10, 11, 12] -> ENG\r\n[13, 14, 15, 16] -> DEU\r\n" +
                        "2) in [reportstyle] ci deve essere un solo record! e non N\r\n" +
                        "3) infine nelle tabelle [stylecoverback] [stylecoverfront] [stylepage] ci devono essere tanti record quante sono le lingue (se e solo se ci sono dei testi in lingua). Tipicamente solo sulla cover frontale occorre fare questa distinzione mentre per lo style page e la cover back non è necessario";
                    MessageBox.Show(message, "Da ricordare...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (_dataTable_ReportType.Rows.Count == 0)
                    {
                        selectReportType();
                    }
                }
                else if (e.Page == xtraTabPageReportStyle)
                {
                    // The report style tab also loads report type rows when they are missing, so
                    // both tables are filled before the style data is shown.
                    if (_dataTable_ReportType.Rows.Count == 0)
                    {
                        selectReportType();
                    }
                    if (_dataTable_ReportStyle.Rows.Count == 0)
                    {
                        selectReportStyle();
                    }
                }
                else if (e.Page == xtraTabPageStyleCoverFront)
                {
                    if (_dataTable_ReportStyle.Rows.Count == 0)
                    {
                        selectReportStyle();
                    }
                    // The font size lookup is filled only together with the first load of the
                    // table, so the lookup is not built again when the user returns to the tab
                    // later.
                    if (_dataTable_StyleCoverFront.Rows.Count == 0)
                    {
                        selectStyleCoverFront();
                        fillLookUpEditTitleFontSizeSCF();
                    }
                }
                else if (e.Page == xtraTabPageStyleCoverBack)
                {
                    if (_dataTable_ReportStyle.Rows.Count == 0)
                    {
                        selectReportStyle();
                    }
                    if (_dataTable_StyleCoverBack.Rows.Count == 0)
                    {
                        selectStyleCoverBack();
                        fillLookUpEditTitleFontSizeSCB();
                    }
                }
                else if (e.Page == xtraTabPageStylePage)
                {
                    // The page style tab builds three font size lookups (header label, header
                    // value and footer value), and only on the load that finds the table empty.
                    if (_dataTable_ReportStyle.Rows.Count == 0)
                    {
                        selectReportStyle();
                    }
                    if (_dataTable_StylePage.Rows.Count == 0)
                    {
                        selectStylePage();
                        fillLookUpEditHeaderPageLabelFontSizeSP();
                        fillLookUpEditHeaderPageValueFontSizeSP();
                        filllookUpEditFooterPageValueFontSizeSP();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs before the tab changes and checks only the page being left (e.PrevPage). The move
        /// to the new tab is never cancelled; e.Cancel is not set on any path.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            try
            {
                if (e.PrevPage == xtraTabPageReportType)
                {
                    using (DataView dataView = new DataView(_dataTable_ReportType))
                    {
                        // The filter names a column called RowState, so only rows whose RowState
                        // value equals 1 count as changes; edits that do not set that column do
                        // not trigger the prompt.
                        dataView.RowFilter = "RowState = 1";

                        if (dataView != null && dataView.Count > 0)
                        {
                            if (MessageBox.Show("La Tabella: ReportType risulta modificata. Scegliere:\r\n" +
                                "SI per salvare le modifiche.\r\nNo per annullare le modifiche.",
                                "ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                            {
                                // The tab's insert button is clicked before its update button, so
                                // with Yes both handlers run in that order.
                                Insert_Into_Report_Type.PerformClick();
                                Update_Report_Type.PerformClick();
                            }

                            // The reload runs whether the user chose Yes or No, so No discards the
                            // pending edits by reading the table again.
                            reloadReportType.PerformClick();
                        }
                    }
                }
                else if (e.PrevPage == xtraTabPageReportStyle)
                {
                    using (DataView dataView = new DataView(_dataTable_ReportStyle))
                    {
                        dataView.RowFilter = "RowState = 1";

                        if (dataView != null && dataView.Count > 0)
                        {
                            if (MessageBox.Show("La Tabella: ReportStyle risulta modificata. Scegliere:\r\n" +
                                "SI per salvare le modifiche.\r\nNo per annullare le modifiche.",
                                "ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                            {
                                Insert_Into_Report_Style.PerformClick();
                                Update_Report_Style.PerformClick();
                            }

                            reloadReportStyle.PerformClick();
                        }
                    }
                }
                else if (e.PrevPage == xtraTabPageStyleCoverFront)
                {
                    using (DataView dataView = new DataView(_dataTable_StyleCoverFront))
                    {
                        dataView.RowFilter = "RowState = 1";

                        if (dataView != null && dataView.Count > 0)
                        {
                            if (MessageBox.Show("La Tabella: StyleCoverFront risulta modificata. Scegliere:\r\n" +
                                "SI per salvare le modifiche.\r\nNo per annullare le modifiche.",
                                "ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                            {
                                Insert_Into_SCF.PerformClick();
                                Update_SCF.PerformClick();
                            }

                            reloadSCF.PerformClick();
                        }
                    }
                }
                else if (e.PrevPage == xtraTabPageStyleCoverBack)
                {
                    using (DataView dataView = new DataView(_dataTable_StyleCoverBack))
                    {
                        dataView.RowFilter = "RowState = 1";

                        if (dataView != null && dataView.Count > 0)
                        {
                            if (MessageBox.Show("La Tabella: StyleCoverBack risulta modificata. Scegliere:\r\n" +
                                "SI per salvare le modifiche.\r\nNo per annullare le modifiche.",
                                "ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                            {
                                Insert_Into_SCB.PerformClick();
                                Update_SCB.PerformClick();
                            }

                            reloadSCB.PerformClick();
                        }
                    }
                }
                else if (e.PrevPage == xtraTabPageStylePage)
                {
                    using (DataView dataView = new DataView(_dataTable_StylePage))
                    {
                        dataView.RowFilter = "RowState = 1";

                        if (dataView != null && dataView.Count > 0)
                        {
                            if (MessageBox.Show("La Tabella: StylePage risulta modificata. Scegliere:\r\n" +
                                "SI per salvare le modifiche.\r\nNo per annullare le modifiche.",
                                "ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                            {
                                Insert_Into_SP.PerformClick();
                                Update_SP.PerformClick();
                            }

                            reloadSP.PerformClick();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Converts an image to bytes with the Bitmap TypeConverter, most likely for storing
        /// background images. The conversion runs twice, and only the second result is returned.
        /// Any exception, including a null or unconvertible image, gives null rather than an error,
        /// so callers must expect null.
        /// </summary>
        static byte[] setImage(Image img)
        {
            try
            {
                TypeConverter tc = TypeDescriptor.GetConverter(typeof(Bitmap));
                byte[] b = (byte[])tc.ConvertTo(img, typeof(byte[]));
                return (byte[])tc.ConvertTo(img, typeof(byte[]));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a SuperTip with a scaled preview for the three background picture editors, chosen
        /// by the control's Name. Any other control falls to the default case, which leaves e.Info
        /// unset. The 248 by 350 preview size is fixed in each case.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                // The same placeholder string is used as the tooltip object key in every case
                // below.
                string currentControlObjectName = "_";
                switch (e.SelectedControl.Name)
                {
                    case "pictureEditBackgroundImageSCF":
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(e.SelectedControl, currentControlObjectName);
                        e.Info.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
                        // The front cover tip has a fixed title and empty text, while the back
                        // cover and page tips take both title and text from the control's Text.
                        e.Info.Title = "Cover Frontale";
                        e.Info.Text = "";
                        // The preview is added only when the editor holds an image; without one,
                        // the tip shows just its title and text.
                        if (pictureEditBackgroundImageSCF.Image != null)
                        {
                            e.Info.ToolTipImage = resizeImage(pictureEditBackgroundImageSCF.Image, new Size(248, 350));
                        }
                        break;
                    case "pictureEditBackgroundImageSCB":
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(e.SelectedControl, currentControlObjectName);
                        e.Info.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
                        e.Info.Title = e.SelectedControl.Text;
                        e.Info.Text = e.SelectedControl.Text;
                        if (pictureEditBackgroundImageSCB.Image != null)
                        {
                            e.Info.ToolTipImage = resizeImage(pictureEditBackgroundImageSCB.Image, new Size(248, 350));
                        }
                        break;
                    case "pictureEditBackgroundImageSP":
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(e.SelectedControl, currentControlObjectName);
                        e.Info.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
                        e.Info.Title = e.SelectedControl.Text;
                        e.Info.Text = e.SelectedControl.Text;
                        if (pictureEditBackgroundImageSP.Image != null)
                        {
                            e.Info.ToolTipImage = resizeImage(pictureEditBackgroundImageSP.Image, new Size(248, 350));
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Draws the source image into a new bitmap of exactly the given size with high-quality
        /// bicubic settings. The aspect ratio is not kept, so a 1000 by 1000 image becomes 248 by
        /// 350, stretched vertically. If drawing fails, the error is logged and the bitmap is still
        /// returned, blank or partly drawn.
        /// </summary>
        private Bitmap resizeImage(Image imgSource, Size dimension)
        {
            Bitmap bmp = new Bitmap(dimension.Width, dimension.Height);
            try
            {
                // The Graphics object is disposed at the end of the using block, while the bitmap
                // itself is returned to the caller.
                using (Graphics graphic = Graphics.FromImage(bmp))
                {
                    graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    // The destination rectangle starts at 0,0 and fills the whole bitmap, so no
                    // margin or letterboxing is added.
                    graphic.DrawImage(imgSource, new Rectangle(0, 0, dimension.Width, dimension.Height));
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return bmp;
        }

    }
}
