/*
 * Builds C1 preview tables for CE certificate documents: one with the company header and logos, a
 * grid of compact CE labels, a filled-in RTF template, and an RTF manual placed after a header.
 * The base class sets the document's page footer from a message, draws the header (either one
 * personal image or two logos around company text), and supplies helpers that fetch job, firm and
 * agent strings through QueryHandler. Each derived constructor sets the job fields, builds its
 * rows and adds the result to the document body. When language choice is enabled, the RTF file on
 * disk is overwritten by its language variant for loading, then restored from a backup named with
 * the "_CE" suffix. Most methods log any exception and return partial or empty results instead of
 * throwing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using C1.C1Preview;
using FppTranslator;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Utilities;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// Shared base for the CE tables: stores the page configuration and the header logo
    /// configuration, and provides header, footer and data lookup helpers for derived tables.
    /// </summary>
    internal class RenderBasePageDocCE : C1.C1Preview.RenderTable
    {
        /// <summary>
        /// Suffix added to an RTF file name to make the backup copy that is restored after a
        /// language-specific file has been loaded in its place.
        /// </summary>
        public const string EXT_FILENAME = "_CE";
        /// <summary>
        /// Chooses which configured logo pair GetImageLogo reads, meaning the left or the right
        /// header image.
        /// </summary>
        protected enum LogoNum : int { FirstLogo, SecondLogo };
        protected DocumentCePageCfg _dcpf;
        protected DocCeHeaderLogoCfg _headlogoCfg;
        protected string _footMsg = string.Empty;
        /// <summary>
        /// Set by derived constructors before GetJobNameDOP and GetAgentComplete use them; they
        /// stay empty otherwise.
        /// </summary>
        protected string _jobName = string.Empty;
        protected string _agentName = string.Empty;

        public RenderBasePageDocCE()
        {
        }

        /// <summary>
        /// _dcpf is assigned before SetFooter runs, because SetFooter reads its font size and row
        /// height.
        /// </summary>
        public RenderBasePageDocCE(C1.C1Preview.C1PrintDocument doc, int row, int col, string footMsg, DocumentCePageCfg dcpf)
            : base(row, col)
        {
            _dcpf = dcpf;
            _footMsg = footMsg;
            _headlogoCfg = ConfigRead.ReadheadLogoDocCePageCfg();
            SetFooter(doc);
        }

        /// <summary>
        /// Same setup without a document, so the page footer is left unchanged.
        /// </summary>
        public RenderBasePageDocCE(int row, int col, string footMsg, DocumentCePageCfg dcpf)
            : base(row, col)
        {
            _dcpf = dcpf;
            _footMsg = footMsg;
            _headlogoCfg = ConfigRead.ReadheadLogoDocCePageCfg();
        }

        /// <summary>
        /// Replaces the default page layout's footer for the whole document with a one-cell table
        /// holding the bold, centred footer message.
        /// </summary>
        protected void SetFooter(C1.C1Preview.C1PrintDocument doc)
        {
            RenderTable footertab = new RenderTable(1, 1);
            footertab.Cells[0, 0].Text = _footMsg;
            footertab.Cells[0, 0].Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Center;
            footertab.Cells[0, 0].Style.TextAlignVert = C1.C1Preview.AlignVertEnum.Top;
            footertab.Cells[0, 0].Style.FontSize = _dcpf.CeFontSize;
            footertab.Cells[0, 0].Style.FontBold = true;
            doc.PageLayouts.Default.PageFooter = footertab;
            doc.PageLayouts.Default.PageFooter.Height = _dcpf.CeRowHeight + 2;
        }

        protected void DrawLogoPers(C1.C1Preview.RenderTable tab, int currRow = 0)
        {
            try
            {
                // A missing or unreadable file makes the Bitmap constructor throw, and the catch
                // below leaves the cell empty.
                RenderImage image = new RenderImage(new Bitmap(FPDbIni.Estimate.TempLogo));
                tab.Cells[currRow, 0].RenderObject = image;
                tab.Cells[currRow, 0].Style.ImageAlign.AlignHorz = C1.C1Preview.ImageAlignHorzEnum.Center;
                tab.Cells[currRow, 0].Style.ImageAlign.KeepAspectRatio = true;
                tab.Cells[currRow, 0].CellStyle.Borders.All = C1.C1Preview.LineDef.Default;
                tab.Cells[currRow, 0].SpanCols = tab.Cols.Count - 1;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderBasePageDocCE) DrawLogoPers - EXCEPTION: " + ex.Message);
            }
        }

        protected void DrawLogo(C1.C1Preview.RenderTable tab, int currRow = 0)
        {
            try
            {
                // Header grid of 4 rows and 3 columns: column 0 holds the first logo across rows 0
                // to 2, column 1 holds four lines of company text, and column 2 holds the second
                // logo across rows 0 to 2.
                RenderTable tabPage = new RenderTable(4, 3);
                foreach (C1.C1Preview.TableRow row in tabPage.Rows)
                {
                    row.Height = _headlogoCfg.HeaderRowH;
                }
                tabPage.Style.FontBold = true;
                FirmInfoObj firmInfoObj = QueryHandler.GetFirmInfo();
                tabPage.Cols[0].Width = _headlogoCfg.LogoW;
                tabPage.Cols[2].Width = _headlogoCfg.LogoW;
                tabPage.Cols[1].CellStyle.TextIndent = 2;
                // row 0 col 0
                C1.C1Preview.RenderImage imgLogo1 = GetImageLogo(LogoNum.FirstLogo);
                tabPage.Cells[0, 0].RenderObject = imgLogo1;
                tabPage.Cells[0, 0].Style.ImageAlign.AlignHorz = C1.C1Preview.ImageAlignHorzEnum.Center;
                tabPage.Cells[0, 0].Style.ImageAlign.BestFit = true;
                tabPage.Cells[0, 0].SpanRows = 3;
                // row 0 col 1
                tabPage.Cells[0, 1].Text = firmInfoObj.RagioneSociale;
                tabPage.Cells[0, 1].Style.FontSize = _headlogoCfg.FontSizeRow1;
                tabPage.Cells[1, 1].Text = string.IsNullOrEmpty(firmInfoObj.Descr1) ? " " : firmInfoObj.Descr1;
                tabPage.Cells[1, 1].Style.FontSize = _headlogoCfg.FontSizeRow2;
                tabPage.Cells[2, 1].Text = string.IsNullOrEmpty(firmInfoObj.Descr2) ? " " : firmInfoObj.Descr2;
                tabPage.Cells[2, 1].Style.FontSize = _headlogoCfg.FontSizeRow2;
                tabPage.Cells[3, 1].Text = string.IsNullOrEmpty(firmInfoObj.AltreInfo) ? " " : firmInfoObj.AltreInfo;
                tabPage.Cells[3, 1].Style.FontSize = _headlogoCfg.FontSizeRow3;
                // row 0 col 2
                C1.C1Preview.RenderImage imgLogo2 = GetImageLogo(LogoNum.SecondLogo);
                tabPage.Cells[0, 2].RenderObject = imgLogo2;
                tabPage.Cells[0, 2].Style.ImageAlign.AlignHorz = C1.C1Preview.ImageAlignHorzEnum.Center;
                tabPage.Cells[0, 2].Style.ImageAlign.BestFit = true;
                tabPage.Cells[0, 2].SpanRows = 3;
                // Placing logo on the page
                string logoPos = FPDbIni.General.LogoPos;
                // Logo layout: LEFT hides column 2 by giving it zero width, and RIGHT hides column
                // 0. RIGHT_SMALL halves the second logo and limits it to row 0, so with LogoW 40
                // column 2 becomes 20 wide. BOTH and any other value keep both logos at full size.
                switch (logoPos)
                {
                    case "LEFT":
                        tabPage.Cols[2].Width = 0;
                        break;
                    case "RIGHT":
                        tabPage.Cols[0].Width = 0;
                        break;
                    case "RIGHT_SMALL":
                        tabPage.Cells[0, 2].RenderObject.Height = _headlogoCfg.LogoH / 2;
                        tabPage.Cells[0, 2].RenderObject.Width = _headlogoCfg.LogoW / 2;
                        tabPage.Cells[0, 2].SpanRows = 1;
                        tabPage.Cols[2].Width = _headlogoCfg.LogoW / 2;
                        break;
                    case "BOTH":
                    default:
                        break;
                }
                tab.Cells[currRow, 0].RenderObject = tabPage;
                // Spanning is applied only to a multi-column host; the derived tables here have
                // one column, so the header simply fills that cell.
                if (tab.Cols.Count > 1)
                {
                    tab.Cells[currRow, 0].SpanCols = tab.Cols.Count - 1;
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderBasePageDocCE) DrawLogo - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns a RenderImage for the chosen logo. It prefers the external file path relative to
        /// StartPath and falls back to the internal path when the external file does not exist. If
        /// loading throws, the image has no picture and its size is left unset, because the size is
        /// assigned only after a successful load.
        /// </summary>
        protected C1.C1Preview.RenderImage GetImageLogo(LogoNum logoNum)
        {
            C1.C1Preview.RenderImage imgLogo1 = new C1.C1Preview.RenderImage();
            try
            {
                switch (logoNum)
                {
                    case LogoNum.FirstLogo:
                        string pathExtLogo1 = Path.Combine(FPProIni.System.StartPath, _headlogoCfg.Logo1Ext);
                        if (File.Exists(pathExtLogo1))
                        {
                            Image image = new Bitmap(pathExtLogo1);
                            imgLogo1.Image = image;

                        }
                        else
                        {
                            Image image = new Bitmap(Path.Combine(FPProIni.System.StartPath, _headlogoCfg.Logo1Int));
                            imgLogo1.Image = image;
                        }
                        break;
                    case LogoNum.SecondLogo:
                        string pathExtLogo2 = Path.Combine(FPProIni.System.StartPath, _headlogoCfg.Logo2Ext);
                        if (File.Exists(pathExtLogo2))
                        {
                            Image image = new Bitmap(pathExtLogo2);
                            imgLogo1.Image = image;
                        }
                        else
                        {
                            Image image = new Bitmap(Path.Combine(FPProIni.System.StartPath, _headlogoCfg.Logo2Int));
                            imgLogo1.Image = image;
                        }
                        break;
                }
                imgLogo1.Height = _headlogoCfg.LogoH;
                imgLogo1.Width = _headlogoCfg.LogoW;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderBasePageDocCE) GetImageLogo - EXCEPTION: " + ex.Message);
            }
            return imgLogo1;
        }

        /// <summary>
        /// Returns the DOP number. It first asks for the number already stored for _jobName. If
        /// there is none, it reads the counter row for the current year; when that row has neither
        /// a year nor a counter, it starts at "00001" and inserts that row. Otherwise it formats
        /// the stored counter to five digits, so "42" gives "00042". A non-numeric counter makes
        /// Convert throw, and the method then returns an empty string.
        /// </summary>
        protected string GetJobNameDOP()
        {
            string jobNameDOP = String.Empty;
            try
            {
                // read from the database job name and doc year
                jobNameDOP = QueryHandler.GetJobNumDop(_jobName);
                if (string.IsNullOrEmpty(jobNameDOP))
                {
                    // no data found read data from the memory (DE_CE table)
                    DopCeObj dopCeObj = QueryHandler.GetDopCe(DateTime.Now.ToString("yyyy"));
                    if (string.IsNullOrEmpty(dopCeObj.Anno) && string.IsNullOrEmpty(dopCeObj.ProgressivoCertPrest))
                    {
                        // Start from the beginning
                        jobNameDOP = string.Format("{0:00000}", 1);
                        QueryHandler.InsertValueDopCe(DateTime.Now.ToString("yyyy"), jobNameDOP);
                    }
                    else
                    {
                        // Forward number
                        jobNameDOP = string.Format("{0:00000}", Convert.ToInt32(dopCeObj.ProgressivoCertPrest));
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderBasePageDocCE) GetJobNameDOP - EXCEPTION: " + ex.Message);
            }
            return jobNameDOP;
        }

        /// <summary>
        /// Returns the company name, or an empty string if the lookup throws.
        /// </summary>
        protected string GetFirmInfo()
        {
            string firmInfo = string.Empty;
            try
            {
                firmInfo = QueryHandler.GetFirmInfo().RagioneSociale;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderBasePageDocCE) GetFirmInfo - EXCEPTION: " + ex.Message);
            }
            return firmInfo;
        }

        /// <summary>
        /// Returns the CE label text from the firm record, or an empty string if the lookup throws.
        /// </summary>
        protected string GetInfoEtichettaCE()
        {
            string infoLabel = string.Empty;
            try
            {
                infoLabel = QueryHandler.GetFirmInfo().InfoEtichettaCE;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderBasePageDocCE) GetInfoEtichettaCE - EXCEPTION: " + ex.Message);
            }
            return infoLabel;
        }

        /// <summary>
        /// Builds one line from the agent's address, postcode, city and state (in brackets), then
        /// the translated phone label and the phone number. Any lookup failure returns an empty
        /// string.
        /// </summary>
        protected string GetAgentComplete()
        {
            string agentComplete = string.Empty;
            try
            {
                ClientiObj agentObj = QueryHandler.GetClientiInfo(_agentName);
                agentComplete = agentObj.Indirizzo + " " + agentObj.CAP + " " + agentObj.Citta + " (" + agentObj.Stato + ") " + FppTranslatorMsg.GetValue("ID_Tel", "") + " " + agentObj.Tel;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderBasePageDocCE) GetAgentComplete - EXCEPTION: " + ex.Message);
            }
            return agentComplete;
        }
    }

    /// <summary>
    /// Table with one row and three columns that lists one compact CE label per job item in the
    /// middle column, separated by blank rows.
    /// </summary>
    internal class RenderCompactItemsDocCE : RenderBasePageDocCE
    {
        private Dictionary<string, string> _itemsLabels = new Dictionary<string, string>();

        public RenderCompactItemsDocCE()
        {
        }

        public RenderCompactItemsDocCE(C1.C1Preview.C1PrintDocument doc, string jobName, FpReportParamObject fprpo, DocumentCePageCfg dcpf)
            : base(doc, 1, 3, fprpo.DocCEReference, dcpf)
        {
            _jobName = jobName;
            // Only the keys of this dictionary are read, one label each.
            _itemsLabels = fprpo.DictJobItemsLabelAltDescr;
            // The middle column is set to the label width so each nested label table fits its
            // cell.
            Cols[1].Width = _dcpf.CeLabelCompactWidth;
            RenderCompactLabels();
            doc.Body.Children.Add(this);
        }

        /// <summary>
        /// Each key writes a label into row i and then a one-space spacer row, adding a row after
        /// each write. With 2 keys the rows are label, space, label, space, and Rows.Count grows
        /// from 1 to 5, leaving the last row empty. An exception stops the loop and keeps the
        /// labels already added.
        /// </summary>
        private void RenderCompactLabels()
        {
            try
            {
                int i = 0;
                foreach (string label in _itemsLabels.Keys)
                {
                    Cells[i, 1].RenderObject = RenderSingleLabel(label);
                    Rows.Count++;
                    i++;
                    Cells[i, 1].Text = " ";
                    Rows.Count++;
                    i++;
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderCompactItemsDocCE) RenderCompactLabels - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds one 2x2 label. The left column is a third of the label width (90 gives 30) and
        /// shows the embedded CE image across both rows. The top right cell shows the firm name.
        /// The bottom right cell shows the reference directive of the certificate, reached through
        /// the chain of struct id, then job CE record, then certificate number. If an exception
        /// occurs, the partly filled table is returned.
        /// </summary>
        private RenderTable RenderSingleLabel(string label)
        {
            RenderTable tab = new RenderTable(2, 2);
            try
            {
                // The resource name is the configured namespace joined to the image name. If no
                // resource has that name, the stream is null, the Bitmap constructor throws, and
                // the method ends in the catch block.
                RenderImage imgLogo = new RenderImage(new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(_dcpf.ImageNamespace + _dcpf.CeImage)));
                tab.Width = _dcpf.CeLabelCompactWidth;
                tab.Height = _dcpf.CeLabelCompactHeight;
                tab.Cols[0].Width = _dcpf.CeLabelCompactWidth / 3;
                tab.Cells[0, 0].SpanRows = 2;
                tab.Cells[0, 0].RenderObject = imgLogo;
                tab.Cells[0, 0].Style.ImageAlign.AlignHorz = C1.C1Preview.ImageAlignHorzEnum.Center;
                tab.Cells[0, 0].Style.ImageAlign.KeepAspectRatio = true;
                tab.Cells[0, 0].CellStyle.Borders.All = LineDef.Default;
                FirmInfoObj firmInfoObj = QueryHandler.GetFirmInfo();
                tab.Cells[0, 1].Text = firmInfoObj.RagioneSociale;
                tab.Cells[0, 1].Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Center;
                tab.Cells[0, 1].Style.TextAlignVert = C1.C1Preview.AlignVertEnum.Center;
                tab.Cells[0, 1].CellStyle.Borders.Top = LineDef.Default;
                tab.Cells[0, 1].CellStyle.Borders.Bottom = LineDef.Default;
                tab.Cells[0, 1].CellStyle.Borders.Right = LineDef.Default;
                CertificatiCeObj certifObj = QueryHandler.GetCertifValueCe(QueryHandler.GetJobCe(QueryHandler.GetIdStruct(_jobName, label)).NumCertificato);
                tab.Cells[1, 1].Text = certifObj.DirettivaRiferimento;
                tab.Cells[1, 1].Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Center;
                tab.Cells[1, 1].Style.TextAlignVert = C1.C1Preview.AlignVertEnum.Center;
                tab.Cells[1, 1].CellStyle.Borders.Bottom = LineDef.Default;
                tab.Cells[1, 1].CellStyle.Borders.Right = LineDef.Default;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderCompactItemsDocCE) RenderSingleLabel - EXCEPTION: " + ex.Message);
            }
            return tab;
        }

    }

    /// <summary>
    /// Holds the values that replace the bracketed tags in the danger RTF template. Every field
    /// starts as an empty string, so a field that LoadData does not reach replaces its tag with
    /// empty text.
    /// </summary>
    public class DataDngObj
    {
        public string RtfFile;
        public string Customer;
        public string Construction;
        public string FirmInfo;
        public string InfoEtichettaCe;
        public string Date;
        public string JobDescr;
        public string DeliveryDate;
        public string LegalRepr;
        public string JobAgent;
        public string JobAgentComplete;
        public string JobDop;
        public string JobName;
        public string Manager;

        public DataDngObj()
        {
            RtfFile = string.Empty;
            JobDop = string.Empty;
            FirmInfo = string.Empty;
            InfoEtichettaCe = string.Empty;
            JobName = string.Empty;
            JobAgent = string.Empty;
            JobAgentComplete = string.Empty;
            JobDescr = string.Empty;
            Customer = string.Empty;
            Construction = string.Empty;
            Manager = string.Empty;
            LegalRepr = string.Empty;
            Date = string.Empty;
            DeliveryDate = string.Empty;
        }
    }

    /// <summary>
    /// Two-row, one-column table: the logo header goes in row 0 and the filled-in RTF template goes
    /// in row index 2.
    /// </summary>
    internal class RenderDangerSubDocCE : RenderBasePageDocCE
    {
        private DataDngObj _dataObj;
        private C1.C1Preview.C1PrintDocument _doc = new C1.C1Preview.C1PrintDocument();

        public RenderDangerSubDocCE()
        {
        }

        /// <summary>
        /// Order matters. The template path is resolved first. With language choice enabled, the
        /// original is backed up under the "_CE" suffix and overwritten by the language file if one
        /// exists. RenderPage then loads the file, and afterwards the backup is copied back and
        /// deleted. These file operations are not inside a try block, so their exceptions reach the
        /// caller.
        /// </summary>
        public RenderDangerSubDocCE(C1.C1Preview.C1PrintDocument doc, string jobName, FpReportParamObject fprpo, DocumentCePageCfg dcpf)
            : base(doc, 2, 1, fprpo.DocCEReference, dcpf)
        {
            _jobName = jobName;
            _agentName = fprpo.DocCEAgent;
            _doc = doc;
            _dataObj = new DataDngObj();
            _dataObj.RtfFile = Path.Combine(FPProIni.System.DocCePath, QueryHandler.GetFileDamageCe());
            if (FPDbIni.CertificatiCE.ChooseCeLang)
            {
                File.Copy(_dataObj.RtfFile, _dataObj.RtfFile + EXT_FILENAME, true);
                // use the file of the chosen language, if present
                string pathExtFile = Path.Combine(FPProIni.System.DocCePath, Path.GetFileNameWithoutExtension(_dataObj.RtfFile));
                // For a template "dng.rtf" and language "en", the variant looked for is "dng.en"
                // in the same folder.
                pathExtFile = pathExtFile + "." + fprpo.DocCELang;
                if (File.Exists(pathExtFile))
                {
                    File.Copy(pathExtFile, _dataObj.RtfFile, true);
                }
            }
            RenderPage();
            if (FPDbIni.CertificatiCE.ChooseCeLang)
            {
                File.Copy(_dataObj.RtfFile + EXT_FILENAME, _dataObj.RtfFile, true);
                File.Delete(_dataObj.RtfFile + EXT_FILENAME);
            }
            _doc.Body.Children.Add(this);
        }

        /// <summary>
        /// Draws the header, then loads the data before reading the RTF, because the tag
        /// replacement needs those values. The RTF markup is taken as a string, edited, and
        /// assigned back.
        /// </summary>
        private void RenderPage()
        {
            try
            {
                // Only the exact string "YES" selects the single personal image; any other value
                // draws the composite header.
                if (FPDbIni.General.LogoPersonal == "YES")
                {
                    DrawLogoPers(this);
                }
                else
                {
                    DrawLogo(this);
                }
                LoadData();
                C1.C1Preview.RenderRichText rtf = new C1.C1Preview.RenderRichText();
                rtf.Load(_dataObj.RtfFile);
                string richTextString = rtf.Rtf;
                ReplaceTagsRtfFile(ref richTextString);
                rtf.Rtf = richTextString;
                Cells[2, 0].RenderObject = rtf;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderDangerSubDocCE) RenderPage - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills _dataObj. The job, firm and agent fields come from database lookups, Manager and
        /// LegalRepr come from translated labels, and Date is today as dd/MM/yyyy. An exception
        /// stops the filling, and the remaining fields keep their previous values.
        /// </summary>
        private void LoadData()
        {
            try
            {
                // DATA FROM DATABASE
                _dataObj.JobDop = GetJobNameDOP();
                _dataObj.FirmInfo = GetFirmInfo();
                _dataObj.InfoEtichettaCe = GetInfoEtichettaCE();
                _dataObj.JobName = _jobName;
                _dataObj.JobAgent = _agentName;
                _dataObj.JobAgentComplete = GetAgentComplete();
                _dataObj.JobDescr = QueryHandler.GetJobDescr(_jobName);
                CommessaCustomerSite cmcs = QueryHandler.GetJobInfoCustomerSite(_jobName);
                _dataObj.Customer = cmcs.RagioneSociale;
                _dataObj.Construction = cmcs.RagioneSocialeCantiere;
                _dataObj.Manager = FppTranslatorMsg.GetValue("ID_TITOLARE", "");
                _dataObj.LegalRepr = FppTranslatorMsg.GetValue("ID_LEGALE_RAPPR", "");
                _dataObj.Date = DateTime.Now.ToString("dd/MM/yyyy");
                // DATA FROM DATABASE
                _dataObj.DeliveryDate = QueryHandler.GetJobDataConsegna(_jobName);
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderDangerSubDocCE) LoadData - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the tags in the raw RTF markup, so a tag matches only if it appears as unbroken
        /// text in the source. "[M]" and "[M1]" do not clash, because "[M]" is not a substring of
        /// "[M1]".
        /// </summary>
        private void ReplaceTagsRtfFile(ref string rtfText)
        {
            try
            {
                rtfText = rtfText.Replace("[NDOP]", _dataObj.JobDop);
                rtfText = rtfText.Replace("[D1]", _dataObj.FirmInfo);
                rtfText = rtfText.Replace("[D2]", _dataObj.InfoEtichettaCe);
                rtfText = rtfText.Replace("[S2]", _dataObj.JobName);
                rtfText = rtfText.Replace("[M]", _dataObj.JobAgent);
                rtfText = rtfText.Replace("[M1]", _dataObj.JobAgentComplete);
                rtfText = rtfText.Replace("[DC]", _dataObj.JobDescr);
                rtfText = rtfText.Replace("[CL]", _dataObj.Customer);
                rtfText = rtfText.Replace("[CN]", _dataObj.Construction);
                rtfText = rtfText.Replace("[TI]", _dataObj.Manager);
                rtfText = rtfText.Replace("[LR]", _dataObj.LegalRepr);
                rtfText = rtfText.Replace("[DATE]", _dataObj.Date);
                rtfText = rtfText.Replace("[DLVRY_DATE]", _dataObj.DeliveryDate);
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderDangerSubDocCE) ReplaceTagsRtfFile - EXCEPTION: " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Single-column table used as a header. The manual's RTF is added to the document body as a
    /// separate object after it.
    /// </summary>
    internal class RenderInstructionManualDocCE : RenderBasePageDocCE
    {
        private string _fileName = string.Empty;
        private string _fileLang = string.Empty;
        private C1.C1Preview.C1PrintDocument _doc = new C1.C1Preview.C1PrintDocument();

        public RenderInstructionManualDocCE()
        {
        }

        /// <summary>
        /// This constructor does not add the table to the document itself; RenderPage adds it along
        /// with the RTF.
        /// </summary>
        public RenderInstructionManualDocCE(C1.C1Preview.C1PrintDocument doc, string jobName, FpReportParamObject fprpo, DocumentCePageCfg dcpf)
            : base(doc, 2, 1, fprpo.DocCEReference, dcpf)
        {
            _jobName = jobName;
            _fileLang = fprpo.DocCELang;
            _doc = doc;
            RenderPage();
        }

        private void RenderPage()
        {
            try
            {
                if (FPDbIni.General.LogoPersonal == "YES")
                {
                    DrawLogoPers(this);
                }
                else
                {
                    DrawLogo(this);
                }
                // Row 1 is a blank spacer twice the header row height, placed between the header
                // and the manual text.
                Cells[1, 0].Text = " ";
                Rows[1].Height = _headlogoCfg.HeaderRowH * 2;
                _fileName = Path.Combine(FPProIni.System.DocCePath, QueryHandler.GetFileManualCe());
                if (FPDbIni.CertificatiCE.ChooseCeLang)
                {
                    File.Copy(_fileName, _fileName + EXT_FILENAME, true);
                    string pathExtFile = Path.Combine(FPProIni.System.DocCePath, Path.GetFileNameWithoutExtension(_fileName));
                    pathExtFile = pathExtFile + "." + _fileLang;
                    if (File.Exists(pathExtFile))
                    {
                        File.Copy(pathExtFile, _fileName, true);
                    }
                }
                RenderRichText rtf = new RenderRichText();
                // The finally block restores the original file from the "_CE" backup even when
                // Load throws, so the language variant does not stay in place of the default file.
                try
                {
                    rtf.Load(_fileName);
                }
                finally
                {
                    if (FPDbIni.CertificatiCE.ChooseCeLang)
                    {
                        File.Copy(_fileName + EXT_FILENAME, _fileName, true);
                        File.Delete(_fileName + EXT_FILENAME);
                    }
                }
                rtf.SplitHorzBehavior = SplitBehaviorEnum.SplitIfNeeded; //new RTF wont have to fit on one page
                // The header is added before the RTF so the manual text follows it in the body.
                _doc.Body.Children.Add(this);
                _doc.Body.Children.Add(rtf);
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderInstructionManualDocCE) RenderPage - EXCEPTION: " + ex.Message);
            }
        }
    }
}
