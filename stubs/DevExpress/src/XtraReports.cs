// Stand-in for DevExpress.XtraReports.UI (XtraReport, bands, XR controls, bindings, subreports).
// A plain renderer: it holds the bands and controls the report code builds, walks the data source
// rows (group headers and footers once per group of rows, by their GroupFields), runs the code's
// BeforePrint / PrintOnPage / DataSourceRowChanged handlers, lays the printed text out on pages of
// the report's page size, margins and Dpi, and ExportToPdf writes each text at its place in a PDF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }
    public enum VerticalAnchorStyles { None = 0, Top = 1, Bottom = 2, Both = 3 }
    public enum GroupUnion { None, WholePage, WithFirstDetail }
    public enum GroupFooterUnion { None, WithLastDetail }
    public enum XRColumnSortOrder { None, Ascending, Descending }

    public class PrintOnPageEventArgs : EventArgs
    {
        public PrintOnPageEventArgs(int pageIndex, int pageCount) { PageIndex = pageIndex; PageCount = pageCount; }
        public int PageIndex { get; private set; }
        public int PageCount { get; private set; }
        public bool Cancel { get; set; }
    }
    public delegate void PrintOnPageEventHandler(object sender, PrintOnPageEventArgs e);

    public class DataSourceRowEventArgs : EventArgs
    {
        public DataSourceRowEventArgs(int currentRow, int rowCount) { CurrentRow = currentRow; RowCount = rowCount; }
        public int CurrentRow { get; private set; }
        public int RowCount { get; private set; }
    }
    public delegate void DataSourceRowEventHandler(object sender, DataSourceRowEventArgs e);


    public class StylePriority
    {
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, "") { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
        }
        public XRBinding(DevExpress.XtraReports.Parameters.Parameter parameter, string propertyName, string formatString) { Parameter = parameter; PropertyName = propertyName; FormatString = formatString; }
        public DevExpress.XtraReports.Parameters.Parameter Parameter { get; set; }
        public string PropertyName { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FormatString { get; set; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        public void AddRange(XRBinding[] bindings) { base.AddRange(bindings); }
        public XRBinding this[string propertyName] { get { return this.FirstOrDefault(b => b.PropertyName == propertyName); } }
    }

    public class XRControlCollection : List<XRControl>
    {
        private readonly XRControl _owner;
        public XRControlCollection(XRControl owner) { _owner = owner; }
        public new void Add(XRControl c) { c.Parent = _owner; base.Add(c); }
        public void AddRange(XRControl[] controls) { foreach (XRControl c in controls) Add(c); }
        public XRControl this[string name] { get { return this.FirstOrDefault(c => c.Name == name); } }
    }

    public class XRControl : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private string _text = "";
        public XRControl() { Controls = new XRControlCollection(this); DataBindings = new XRBindingCollection(); }
        public string Name { get; set; }
        public virtual string Text { get { return _text; } set { _text = value ?? ""; } }
        public bool Visible { get; set; } = true;
        /// <summary>
        /// Only the font's size reaches the output here: the PDF writes every text in one font, and
        /// ForeColor, BackColor, borders, padding and TextAlignment are never drawn, whereas
        /// DevExpress renders all of them.
        /// </summary>
        public Font Font { get; set; } = new Font("Arial", 9f);
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Transparent;
        public Color BorderColor { get; set; } = Color.Black;
        public float BorderWidth { get; set; } = 1f;
        public BorderSide Borders { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; } = TextAlignment.TopLeft;
        public StylePriority StylePriority { get; } = new StylePriority();
        public XRBindingCollection DataBindings { get; private set; }
        public XRControlCollection Controls { get; private set; }
        public XRControl Parent { get; internal set; }
        /// <summary>
        /// The renderer never reads CanGrow or CanShrink, so a printed text takes the height of its
        /// lines either way; in DevExpress a control with CanGrow false keeps its set height, and
        /// CanShrink lets it get smaller.
        /// </summary>
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool KeepTogether { get; set; }
        public bool WordWrap { get; set; } = true;
        public float Dpi { get; set; } = 100f;
        public VerticalAnchorStyles AnchorVertical { get; set; }
        public PointF LocationF { get; set; }
        public SizeF SizeF { get; set; }
        public Point Location { get { return Point.Round(LocationF); } set { LocationF = value; } }
        public Size Size { get { return Size.Round(SizeF); } set { SizeF = value; } }
        public float HeightF { get { return SizeF.Height; } set { SizeF = new SizeF(SizeF.Width, value); } }
        public float WidthF { get { return SizeF.Width; } set { SizeF = new SizeF(value, SizeF.Height); } }
        public int Height { get { return (int)HeightF; } set { HeightF = value; } }
        public int Width { get { return (int)WidthF; } set { WidthF = value; } }
        public float TopF { get { return LocationF.Y; } set { LocationF = new PointF(LocationF.X, value); } }
        public float LeftF { get { return LocationF.X; } set { LocationF = new PointF(value, LocationF.Y); } }
        public object Tag { get; set; }
        public string NullValueText { get; set; }
        public XtraReport RootReport { get { XRControl c = this; while (c != null && !(c is XtraReport)) c = c.Parent; return (XtraReport)c; } }
        public XtraReport Report { get { XRControl c = Parent; while (c != null && !(c is XtraReportBase)) c = c.Parent; return (c as XtraReport) ?? RootReport; } }
        public Band Band { get { XRControl c = Parent; while (c != null && !(c is Band)) c = c.Parent; return (Band)c; } }
        /// <summary>
        /// BringToFront and SendToBack do nothing in this stub, while in DevExpress they move the
        /// control in the z-order among its siblings.
        /// </summary>
        public void BringToFront() { }
        public void SendToBack() { }

        public event PrintEventHandler BeforePrint;
        public event EventHandler AfterPrint;
        public event PrintOnPageEventHandler PrintOnPage;

        /// <summary>Runs the BeforePrint handlers; returns false when a handler cancels printing.</summary>
        internal bool RaiseBeforePrint()
        {
            PrintEventArgs e = new PrintEventArgs();
            OnBeforePrint(e);
            return !e.Cancel;
        }
        protected virtual void OnBeforePrint(PrintEventArgs e) { BeforePrint?.Invoke(this, e); }
        internal void RaiseAfterPrint() { AfterPrint?.Invoke(this, EventArgs.Empty); }
        internal bool HasPrintOnPage { get { return PrintOnPage != null; } }
        internal bool RaisePrintOnPage(int pageIndex, int pageCount)
        {
            PrintOnPageEventArgs e = new PrintOnPageEventArgs(pageIndex, pageCount);
            PrintOnPage?.Invoke(this, e);
            return !e.Cancel;
        }

        /// <summary>The text this control prints.</summary>
        internal virtual string PrintedText() { return Text; }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
        /// <summary>
        /// Multiline and Angle are stored but never used by the layout or the PDF, unlike
        /// DevExpress, where they affect how the label's text is drawn.
        /// </summary>
        public float Angle { get; set; }
        public void ResetTextAlignment() { TextAlignment = TextAlignment.TopLeft; }
    }

    public class XRPageBreak : XRControl { }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        /// <summary>
        /// ImageUrl is never loaded here, and the PDF writer draws no images at all, whereas
        /// DevExpress prints the picture box's image.
        /// </summary>
        public string ImageUrl { get; set; }
        public ImageSizeMode Sizing { get; set; }
        internal override string PrintedText() { return ""; }
    }

    public class XRRichTextBase : XRLabel
    {
        private string _rtf;
        public bool ReadOnly { get; set; }
        public string Rtf { get { return _rtf; } set { _rtf = value; base.Text = RtfText.ToPlainText(value); } }
        public string Html { get { return base.Text; } set { base.Text = RtfText.HtmlToPlainText(value); _rtf = null; } }
        public string SerializableRtfString { get { return _rtf; } set { Rtf = value; } }
        public override string Text { get { return base.Text; } set { base.Text = value; _rtf = null; } }
        public System.Windows.Forms.BorderStyle BorderStyle { get; set; }
    }
    public class XRRichText : XRRichTextBase { }

    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }
        internal override string PrintedText() { return ""; }
    }

    public class CalculatedField : Component
    {
        public CalculatedField() { }
        public CalculatedField(string name, object dataSource, string dataMember) { Name = name; DataSource = dataSource; DataMember = dataMember; }
        public string Name { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        /// <summary>
        /// Only Concat of bracketed fields and quoted strings, or a single bracketed field, is
        /// evaluated in this stub; DevExpress evaluates its full expression language here.
        /// </summary>
        public string Expression { get; set; }
    }

    public class CalculatedFieldCollection : List<CalculatedField>
    {
        public void AddRange(CalculatedField[] fields) { base.AddRange(fields); }
    }

    public class GroupField
    {
        public GroupField() { }
        public GroupField(string fieldName) : this(fieldName, XRColumnSortOrder.Ascending) { }
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; }
    }
    public class GroupFieldCollection : List<GroupField>
    {
        public void AddRange(GroupField[] fields) { base.AddRange(fields); }
    }

    public class FormattingRule : Component
    {
        public string Name { get; set; }
        public string Condition { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }
    public class FormattingRuleCollection : List<FormattingRule>
    {
        public void AddRange(FormattingRule[] rules) { base.AddRange(rules); }
    }

    public abstract class Band : XRControl
    {
        public PageBreak PageBreak { get; set; }
        public bool Expanded { get; set; } = true;
        public bool PrintAtBottom { get; set; }
        /// <summary>
        /// PrintAtBottom and RepeatEveryPage are never read by the renderer, while DevExpress
        /// prints such a band at the foot of the page or repeats it on each page.
        /// </summary>
        public bool RepeatEveryPage { get; set; }
        /// <summary>
        /// Formatting rules are collected but never applied in this stub, unlike DevExpress, which
        /// applies their conditions while printing.
        /// </summary>
        public FormattingRuleCollection FormattingRules { get; } = new FormattingRuleCollection();
    }
    public class DetailBand : Band
    {
        /// <summary>
        /// Rows are not sorted by these fields in this stub, whereas DevExpress sorts the detail
        /// rows by them.
        /// </summary>
        public GroupFieldCollection SortFields { get; } = new GroupFieldCollection();
    }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class GroupHeaderBand : Band
    {
        /// <summary>
        /// The rows are not sorted by these fields here, only compared between neighbouring rows,
        /// so equal values far apart open separate groups; DevExpress sorts the data by its group
        /// fields (in each SortOrder) first.
        /// </summary>
        public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();
        public GroupUnion GroupUnion { get; set; }
        public int Level { get; set; }
    }
    public class GroupFooterBand : Band
    {
        public GroupFooterUnion GroupUnion { get; set; }
        public int Level { get; set; }
    }

    public class BandCollection : List<Band>
    {
        private readonly XtraReportBase _owner;
        public BandCollection(XtraReportBase owner) { _owner = owner; }
        public new void Add(Band b) { b.Parent = _owner; base.Add(b); }
        public void AddRange(Band[] bands) { foreach (Band b in bands) Add(b); }
        public Band this[string name] { get { return this.FirstOrDefault(b => b.Name == name); } }
        public Band GetBandByType(Type t) { return this.FirstOrDefault(b => t.IsInstanceOfType(b)); }
    }

    public abstract class XtraReportBase : Band
    {
        internal object _currentRow;
        internal int _currentRowIndex = -1;
        protected XtraReportBase() { Bands = new BandCollection(this); }
        public BandCollection Bands { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
        public string DataAdapter { get; set; }
        /// <summary>
        /// Only a single equality of the form [Col] = ?param, [Col] = 'text' or [Col] = number is
        /// applied, comparing values as strings, and any other filter leaves the rows unfiltered;
        /// DevExpress parses its full criteria language here.
        /// </summary>
        public string FilterString { get; set; } = "";
        public int CurrentRowIndex { get { return _currentRowIndex; } }
        public object GetCurrentRow() { return _currentRow; }
        /// <summary>
        /// This gives null unless the current row is a DataRowView, whereas DevExpress reads the
        /// column from any supported data source, such as lists of objects.
        /// </summary>
        public object GetCurrentColumnValue(string columnName)
        {
            DataRowView drv = _currentRow as DataRowView;
            return (drv != null && drv.Row.Table.Columns.Contains(columnName)) ? drv[columnName] : null;
        }
        public T GetCurrentColumnValue<T>(string columnName) { return (T)GetCurrentColumnValue(columnName); }

        public event DataSourceRowEventHandler DataSourceRowChanged;
        internal void RaiseDataSourceRowChanged(int row, int count) { DataSourceRowChanged?.Invoke(this, new DataSourceRowEventArgs(row, count)); }
    }

    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }

    public class XtraReport : XtraReportBase
    {
        private readonly PageList _pages = new PageList();
        public XtraReport() { }
        public XtraReport Report { get { return this; } }
        public PageList Pages { get { return _pages; } }
        public DevExpress.XtraReports.Parameters.ParameterCollection Parameters { get; } = new DevExpress.XtraReports.Parameters.ParameterCollection();
        public CalculatedFieldCollection CalculatedFields { get; } = new CalculatedFieldCollection();
        public ComponentStorageCollection ComponentStorage { get; } = new ComponentStorageCollection();
        public FormattingRuleCollection FormattingRuleSheet { get; } = new FormattingRuleCollection();
        /// <summary>
        /// The watermark is kept but never drawn on the pages or in the PDF, unlike DevExpress.
        /// </summary>
        public DevExpress.XtraPrinting.Drawing.Watermark Watermark { get; } = new DevExpress.XtraPrinting.Drawing.Watermark();
        public string Version { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        /// <summary>
        /// Neither PaperKind nor Landscape changes the layout here, which reads only PageWidth,
        /// PageHeight and Margins; in DevExpress they set the page size and orientation.
        /// </summary>
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public int PageWidth { get; set; } = 827;
        public int PageHeight { get; set; } = 1169;
        public bool Landscape { get; set; }

        /// <summary>Builds the pages: runs the bands over the data source rows.</summary>
        public void CreateDocument()
        {
            _pages.Clear();
            ReportRenderer r = new ReportRenderer(_pages, this);
            r.RenderReport(this);
            r.Finish();
            RaiseAfterPrint();
        }
        /// <summary>
        /// The argument is ignored, and the pages are always built at once on the calling thread,
        /// unlike DevExpress, which can build them in the background.
        /// </summary>
        public void CreateDocument(bool buildPagesInBackground) { CreateDocument(); }

        public void ExportToPdf(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write)) { ExportToPdf(fs); }
        }
        /// <summary>
        /// The PDF pages here are always A4 portrait with their own fixed margins, whatever the
        /// report's page settings, and they hold only text, whereas DevExpress exports the report's
        /// page size and everything it draws.
        /// </summary>
        public void ExportToPdf(Stream stream)
        {
            if (_pages.Count == 0) CreateDocument();
            PdfPageWriter.Write(_pages, stream);
        }
        /// <summary>
        /// ShowPreview, ShowPreviewDialog and both Print overloads do nothing in this stub; in
        /// DevExpress they open a preview window or send the document to a printer.
        /// </summary>
        public void ShowPreview() { }
        public void ShowPreviewDialog() { }
        public void Print() { }
        public void Print(string printerName) { }
    }

    /// <summary>
    /// Renderer behind XtraReport.CreateDocument. It lays the printed text out on pages of the root
    /// report's page size and margins, in points from the report units (Dpi): each band and text
    /// goes below the previous one, a band or text taller than what is left of the page starts a
    /// new page, and so do page breaks. A page prints one page header and one page footer: the
    /// header goes to the top of the page where the next content lands, the footer to its foot,
    /// and what follows a footer starts a new page.
    /// </summary>
    internal class ReportRenderer
    {
        private readonly PageList _pages;
        private readonly float _top, _bottom, _left, _width, _height;
        private Page _page;
        private float _y;
        private bool _empty;
        private Band _zone;
        private readonly List<PageItem> _header = new List<PageItem>();
        private readonly List<PageItem> _footer = new List<PageItem>();
        private readonly HashSet<Page> _headed = new HashSet<Page>(), _footed = new HashSet<Page>();
        private readonly List<KeyValuePair<XRControl, PageItem>> _printOnPage = new List<KeyValuePair<XRControl, PageItem>>();
        private int _depth;

        public ReportRenderer(PageList pages, XtraReport root)
        {
            _pages = pages;
            _top = Points(root, root.Margins.Top);
            _bottom = Points(root, root.PageHeight - root.Margins.Bottom);
            _left = Points(root, root.Margins.Left);
            _width = Points(root, root.PageWidth - root.Margins.Left - root.Margins.Right);
            _height = Points(root, root.PageHeight);
            NewPage();
        }

        /// <summary>A length in the units of the control's report (its Dpi) as PDF points.</summary>
        private static float Points(XRControl c, float value)
        {
            XRControl r = c;
            while (r != null && !(r is XtraReport)) r = r.Parent;
            return value * 72f / (r ?? c).Dpi;
        }

        private void NewPage()
        {
            if (_page != null && _empty) return;
            _page = new Page();
            _pages.Add(_page);
            _y = _top;
            _empty = true;
        }

        /// <summary>Makes room for a block of the given height (on a new page when it does not fit what is left) and puts the pending page header above it.</summary>
        private void Room(float height)
        {
            if (!_empty && height > _bottom - _y) NewPage();
            if (_header.Count == 0) return;
            if (_headed.Add(_page)) foreach (PageItem item in _header) Put(item, _y);
            _header.Clear();
        }

        private void Put(PageItem item, float top)
        {
            item.Page = _page;
            item.Top = top;
            _page.Items.Add(item);
            _y = Math.Max(_y, top + item.Height);
            if (item.Control != null && item.Control.HasPrintOnPage) _printOnPage.Add(new KeyValuePair<XRControl, PageItem>(item.Control, item));
        }

        public void Finish()
        {
            if (_pages.Count > 1 && _empty) _pages.Remove(_page);
            int count = _pages.Count;
            foreach (KeyValuePair<XRControl, PageItem> kv in _printOnPage)
            {
                int index = _pages.IndexOf(kv.Value.Page);
                if (index < 0) continue;
                if (!kv.Key.RaisePrintOnPage(index, count)) kv.Value.Page.Items.Remove(kv.Value);
                else kv.Value.Text = kv.Key.PrintedText();
            }
            foreach (Page page in _pages) page.Items.Sort((a, b) => a.Top.CompareTo(b.Top));
        }

        public void RenderReport(XtraReportBase report)
        {
            if (_depth > 20) return;
            _depth++;
            try
            {
                if (!report.Visible || !report.RaiseBeforePrint()) return;
                IList<object> rows = DataRows.Get(report);
                Band topMargin = report.Bands.OfType<TopMarginBand>().FirstOrDefault();
                Band pageHeader = report.Bands.OfType<PageHeaderBand>().FirstOrDefault();
                Band reportHeader = report.Bands.OfType<ReportHeaderBand>().FirstOrDefault();
                List<GroupHeaderBand> groupHeaders = report.Bands.OfType<GroupHeaderBand>().OrderByDescending(b => b.Level).ToList();
                DetailBand detail = report.Bands.OfType<DetailBand>().FirstOrDefault();
                List<DetailReportBand> details = report.Bands.OfType<DetailReportBand>().OrderBy(b => b.Level).ToList();
                List<GroupFooterBand> groupFooters = report.Bands.OfType<GroupFooterBand>().OrderBy(b => b.Level).ToList();
                Band reportFooter = report.Bands.OfType<ReportFooterBand>().FirstOrDefault();
                Band pageFooter = report.Bands.OfType<PageFooterBand>().FirstOrDefault();
                Band bottomMargin = report.Bands.OfType<BottomMarginBand>().FirstOrDefault();

                SetRow(report, rows, 0);
                RenderBand(topMargin, report);
                RenderBand(pageHeader, report);
                RenderBand(reportHeader, report);
                // A report without rows still prints its detail band once, as it has no data member to walk.
                int n = rows.Count == 0 && report is XtraReport && string.IsNullOrEmpty(report.DataMember) && report.DataSource == null ? 1 : rows.Count;
                HashSet<Band> printed = new HashSet<Band>();
                for (int i = 0; i < n; i++)
                {
                    SetRow(report, rows, i);
                    // A group header opens, and its footer closes, each run of rows with the same GroupFields values at its level or an outer one.
                    foreach (GroupHeaderBand g in groupHeaders) if (GroupBreaks(g.Level, groupHeaders, rows, i - 1, i)) RenderBand(g, report, printed.Add(g), i == n - 1);
                    RenderBand(detail, report, i == 0, i == n - 1);
                    foreach (DetailReportBand d in details) RenderReport(d);
                    foreach (GroupFooterBand g in groupFooters) if (GroupBreaks(g.Level, groupHeaders, rows, i, i + 1)) RenderBand(g, report, printed.Add(g), i == n - 1);
                }
                SetRow(report, rows, Math.Max(0, rows.Count - 1));
                RenderBand(reportFooter, report);
                RenderBand(pageFooter, report);
                RenderBand(bottomMargin, report);
                if (!(report is XtraReport)) report.RaiseAfterPrint();
            }
            finally { _depth--; }
        }

        /// <summary>True when rows a and b (either may lie outside the rows) differ in a GroupFields value of a header at the given level or an outer one.</summary>
        private static bool GroupBreaks(int level, List<GroupHeaderBand> headers, IList<object> rows, int a, int b)
        {
            if (a < 0 || b >= rows.Count) return true;
            return headers.Where(h => h.Level >= level).SelectMany(h => h.GroupFields)
                .Any(f => !Equals(DataRows.Value(rows[a], f.FieldName), DataRows.Value(rows[b], f.FieldName)));
        }

        private static void SetRow(XtraReportBase report, IList<object> rows, int i)
        {
            object row = i < rows.Count ? rows[i] : null;
            bool changed = !ReferenceEquals(report._currentRow, row) || report._currentRowIndex != i;
            report._currentRow = row;
            report._currentRowIndex = row == null ? -1 : i;
            if (changed && row != null) report.RaiseDataSourceRowChanged(i, rows.Count);
        }

        private void RenderBand(Band band, XtraReportBase report, bool first = true, bool last = true)
        {
            if (band == null || !band.Visible) return;
            if (!band.RaiseBeforePrint()) return;
            if (band.PageBreak == PageBreak.BeforeBand || (band.PageBreak == PageBreak.BeforeBandExceptFirstEntry && !first)) NewPage();
            if (band is PageHeaderBand || band is PageFooterBand)
            {
                _zone = band;
                RenderControls(band.Controls, report);
                _zone = null;
                if (band is PageFooterBand) PutFooter();
            }
            else
            {
                float height = Points(band, band.HeightF);
                if (height > 0) Room(height);
                Page page = _page;
                float top = _y;
                RenderControls(band.Controls, report);
                if (_page == page && height > 0) { _y = Math.Max(_y, top + height); _empty = false; }
            }
            band.RaiseAfterPrint();
            if (band.PageBreak == PageBreak.AfterBand || (band.PageBreak == PageBreak.AfterBandExceptLastEntry && !last)) NewPage();
        }

        /// <summary>The page footer sits at the foot of the page, below its content, unless the page has one already; what follows starts a new page.</summary>
        private void PutFooter()
        {
            if (_footer.Count > 0 && _footed.Add(_page))
            {
                float height = _footer.Sum(i => i.Height);
                float top = Math.Min(Math.Max(_y, _bottom - height), _height - height);
                foreach (PageItem item in _footer) { Put(item, top); top += item.Height; }
                _y = _bottom;
            }
            _footer.Clear();
        }

        private void RenderControls(IEnumerable<XRControl> controls, XtraReportBase report)
        {
            foreach (XRControl c in controls.OrderBy(c => c.LocationF.Y).ThenBy(c => c.LocationF.X).ToList())
            {
                DataRows.ApplyBindings(c, report);
                // BeforePrint may show or hide the control, so Visible is read after it.
                if (!c.RaiseBeforePrint() || !c.Visible) continue;
                if (c is XRPageBreak) { NewPage(); continue; }
                XRSubreport sub = c as XRSubreport;
                if (sub != null)
                {
                    if (sub.ReportSource != null)
                    {
                        sub.ReportSource.Parent = sub;
                        RenderReport(sub.ReportSource);
                    }
                }
                else
                {
                    PageItem item = new PageItem { Text = c.PrintedText(), Image = (c as XRPictureBox)?.Image, Control = c, Left = _left + Points(c, c.LeftF), FontSize = c.Font.SizeInPoints };
                    item.Width = c.WidthF > 0 ? Points(c, c.WidthF) : _width + _left - item.Left;
                    if (!string.IsNullOrEmpty(item.Text) || item.Image != null || c.HasPrintOnPage)
                    {
                        // A label grows to the lines of its text.
                        if (_zone is PageHeaderBand) _header.Add(item);
                        else if (_zone is PageFooterBand) _footer.Add(item);
                        else
                        {
                            Room(item.Height);
                            // A text longer than a page goes on over the next pages.
                            for (int fit; (fit = (int)((_bottom - _y) / item.LineHeight)) > 0 && fit < item.Lines.Count; )
                            {
                                PageItem rest = new PageItem { Text = string.Join("\n", item.Lines.Skip(fit)), Left = item.Left, Width = item.Width, FontSize = item.FontSize };
                                item.Text = string.Join("\n", item.Lines.Take(fit));
                                Put(item, _y);
                                _empty = false;
                                NewPage();
                                item = rest;
                            }
                            Put(item, _y);
                            _empty = false;
                        }
                    }
                    if (c.Controls.Count > 0) RenderControls(c.Controls, report);
                }
                c.RaiseAfterPrint();
            }
        }
    }

    /// <summary>Rows of a report's data source: DataSet + DataMember (table or relation path), DataTable, DataView or a list; FilterString "[Col] = ?param" and "[Col] = 'value'" filter them.</summary>
    internal static class DataRows
    {
        public static IList<object> Get(XtraReportBase report)
        {
            object ds = report.DataSource;
            string member = report.DataMember ?? "";
            XtraReportBase parent = ParentReport(report);
            if (report is DetailReportBand && parent != null)
            {
                // A detail band bound at design time to its own empty copy of the parent's data set type reads the parent's rows.
                if (ds == null || (ds is DataSet && parent.DataSource is DataSet && ds.GetType() == parent.DataSource.GetType() && !ReferenceEquals(ds, parent.DataSource)))
                    ds = parent.DataSource;
            }
            List<object> rows = new List<object>();
            if (ds is DevExpress.DataAccess.ObjectBinding.ObjectDataSource) ds = ((DevExpress.DataAccess.ObjectBinding.ObjectDataSource)ds).DataSource;
            if (ds is DataSet)
            {
                DataSet set = (DataSet)ds;
                string[] path = member.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                if (path.Length == 0) { if (set.Tables.Count > 0) rows.AddRange(set.Tables[0].DefaultView.Cast<object>()); }
                else if (path.Length == 1 && set.Tables.Contains(path[0])) rows.AddRange(set.Tables[path[0]].DefaultView.Cast<object>());
                else if (path.Length > 1 && parent != null && parent.GetCurrentRow() is DataRowView && set.Relations.Contains(path[path.Length - 1]))
                    rows.AddRange(((DataRowView)parent.GetCurrentRow()).CreateChildView(path[path.Length - 1]).Cast<object>());
            }
            else if (ds is DataTable) rows.AddRange(((DataTable)ds).DefaultView.Cast<object>());
            else if (ds is DataView) rows.AddRange(((DataView)ds).Cast<object>());
            else if (ds is IListSource) rows.AddRange(((IListSource)ds).GetList().Cast<object>());
            else if (ds is IEnumerable && !(ds is string)) rows.AddRange(((IEnumerable)ds).Cast<object>());
            return Filter(rows, report.FilterString, report);
        }

        private static XtraReportBase ParentReport(XRControl c)
        {
            for (XRControl p = c.Parent; p != null; p = p.Parent) if (p is XtraReportBase) return (XtraReportBase)p;
            return null;
        }

        private static IList<object> Filter(List<object> rows, string filter, XtraReportBase report)
        {
            if (string.IsNullOrWhiteSpace(filter)) return rows;
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(filter.Trim(), @"^\[(?<col>[^\]]+)\]\s*=\s*(\?(?<par>\w+)|'(?<val>[^']*)'|(?<num>[-\d.]+))$");
            if (!m.Success) return rows;
            string col = m.Groups["col"].Value;
            object value;
            if (m.Groups["par"].Success)
            {
                XtraReport root = report as XtraReport ?? report.RootReport;
                DevExpress.XtraReports.Parameters.Parameter p = root == null ? null : root.Parameters.Cast<DevExpress.XtraReports.Parameters.Parameter>().FirstOrDefault(x => x.Name == m.Groups["par"].Value);
                value = p == null ? null : p.Value;
            }
            else value = m.Groups["val"].Success ? m.Groups["val"].Value : m.Groups["num"].Value;
            return rows.Where(r => { object v = Value(r, col); return v != null && string.Equals(Convert.ToString(v), Convert.ToString(value)); }).ToList();
        }

        public static object Value(object row, string column)
        {
            DataRowView drv = row as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(column) ? drv[column] : null;
            DataRow dr = row as DataRow;
            if (dr != null) return dr.Table.Columns.Contains(column) ? dr[column] : null;
            if (row == null) return null;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(column, true);
            return pd == null ? null : pd.GetValue(row);
        }

        /// <summary>Sets bound properties (Text, Rtf, Html, Image) from the current row of the report that owns the control.</summary>
        public static void ApplyBindings(XRControl c, XtraReportBase report)
        {
            if (c.DataBindings.Count == 0) return;
            foreach (XRBinding b in c.DataBindings)
            {
                string column = (b.DataMember ?? "").Split('.').Last();
                XtraReportBase owner = report;
                object row = owner.GetCurrentRow();
                object value = b.Parameter != null ? b.Parameter.Value : Value(row, column);
                if (value == null && b.Parameter == null)
                {
                    XtraReport root = report as XtraReport ?? report.RootReport;
                    CalculatedField cf = root == null ? null : root.CalculatedFields.FirstOrDefault(f => f.Name == column);
                    if (cf != null) value = Evaluate(cf.Expression, row);
                }
                if (value == DBNull.Value) value = null;
                string text = value == null ? "" : (string.IsNullOrEmpty(b.FormatString) ? Convert.ToString(value) : string.Format(b.FormatString, value));
                switch (b.PropertyName)
                {
                    case "Rtf": if (c is XRRichTextBase) ((XRRichTextBase)c).Rtf = text; break;
                    case "Html": if (c is XRRichTextBase) ((XRRichTextBase)c).Html = text; break;
                    case "Image": if (c is XRPictureBox) ((XRPictureBox)c).Image = value as Image; break;
                    default: c.Text = text; break;
                }
            }
        }

        /// <summary>Concat([a],'b',[c]) and plain [a] expressions.</summary>
        public static object Evaluate(string expression, object row)
        {
            if (string.IsNullOrEmpty(expression)) return null;
            string e = expression.Trim();
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(e, @"^Concat\((?<args>.*)\)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            IEnumerable<string> parts = m.Success ? System.Text.RegularExpressions.Regex.Matches(m.Groups["args"].Value, @"\[[^\]]+\]|'[^']*'").Cast<System.Text.RegularExpressions.Match>().Select(x => x.Value) : new[] { e };
            StringBuilder sb = new StringBuilder();
            foreach (string p in parts)
            {
                if (p.StartsWith("[")) sb.Append(Convert.ToString(Value(row, p.Trim('[', ']'))));
                else sb.Append(p.Trim('\''));
            }
            return sb.ToString();
        }
    }

    /// <summary>RTF / HTML to the plain text the renderer prints.</summary>
    public static class RtfText
    {
        public static string ToPlainText(string rtf)
        {
            if (string.IsNullOrEmpty(rtf)) return "";
            if (!rtf.TrimStart().StartsWith("{\\rtf")) return rtf;
            StringBuilder sb = new StringBuilder();
            int depth = 0, uc = 1; Stack<bool> skip = new Stack<bool>(); bool skipping = false;
            for (int i = 0; i < rtf.Length; i++)
            {
                char ch = rtf[i];
                if (ch == '{') { skip.Push(skipping); depth++; if (i + 2 < rtf.Length && rtf[i + 1] == '\\' && rtf[i + 2] == '*') skipping = true; continue; }
                if (ch == '}') { depth--; skipping = skip.Count > 0 ? skip.Pop() : false; continue; }
                if (ch == '\\')
                {
                    int j = i + 1;
                    if (j < rtf.Length && (rtf[j] == '\\' || rtf[j] == '{' || rtf[j] == '}')) { if (!skipping) sb.Append(rtf[j]); i = j; continue; }
                    if (j < rtf.Length && rtf[j] == '\'') { if (!skipping && j + 2 < rtf.Length) sb.Append((char)Convert.ToInt32(rtf.Substring(j + 1, 2), 16)); i = j + 2; continue; }
                    int k = j; while (k < rtf.Length && char.IsLetter(rtf[k])) k++;
                    string word = rtf.Substring(j, k - j);
                    int n = k; if (n < rtf.Length && rtf[n] == '-') n++; while (n < rtf.Length && char.IsDigit(rtf[n])) n++;
                    string arg = rtf.Substring(k, n - k);
                    if (n < rtf.Length && rtf[n] == ' ') n++;
                    i = n - 1;
                    if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict" || word == "header" || word == "footer" || word == "listtable" || word == "listoverridetable" || word == "generator") skipping = true;
                    if (!skipping)
                    {
                        if (word == "par" || word == "line") sb.Append('\n');
                        else if (word == "tab") sb.Append('\t');
                        else if (word == "uc" && arg.Length > 0) uc = int.Parse(arg);
                        // \uN is followed by uc fallback characters (a \'hh counts as one), which a reader skips.
                        else if (word == "u" && arg.Length > 0) { sb.Append((char)(short)int.Parse(arg)); for (int f = 0; f < uc && i + 1 < rtf.Length && rtf[i + 1] != '}'; f++) i += i + 2 < rtf.Length && rtf[i + 1] == '\\' && rtf[i + 2] == '\'' ? 4 : 1; }
                    }
                    continue;
                }
                if (ch == '\r' || ch == '\n') continue;
                if (!skipping && depth > 0) sb.Append(ch);
            }
            return sb.ToString().Trim('\n');
        }

        public static string HtmlToPlainText(string html)
        {
            if (string.IsNullOrEmpty(html)) return "";
            string s = System.Text.RegularExpressions.Regex.Replace(html, @"<(br|/p|/div|/tr|/h\d)[^>]*>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            s = System.Text.RegularExpressions.Regex.Replace(s, @"<(style|script)[^>]*>.*?</\1>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            s = System.Text.RegularExpressions.Regex.Replace(s, "<[^>]+>", "");
            return System.Net.WebUtility.HtmlDecode(s).Trim();
        }
    }

    /// <summary>Writes the laid-out pages as a PDF through iTextSharp, each text at its place.</summary>
    internal static class PdfPageWriter
    {
        public static void Write(PageList pages, Stream stream)
        {
            iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 40, 40, 40, 40);
            iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, stream);
            writer.CloseStream = false;
            doc.Open();
            bool first = true;
            foreach (Page page in pages)
            {
                if (!first) doc.NewPage();
                first = false;
                writer.PageEmpty = false;
                iTextSharp.text.pdf.PdfContentByte cb = writer.DirectContent;
                foreach (PageItem item in page.Items)
                {
                    List<string> lines = item.Lines;
                    for (int i = 0; i < lines.Count; i++)
                    {
                        cb.BeginText();
                        cb.SetFontAndSize(TextLines.Font, item.FontSize);
                        cb.SetTextMatrix(item.Left, doc.PageSize.Height - item.Top - item.FontSize - i * item.LineHeight);
                        cb.ShowText(lines[i]);
                        cb.EndText();
                    }
                }
            }
            doc.Close();
        }
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter : Component
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public bool Visible { get; set; } = true;
        public string Description { get; set; }
        public Type Type { get; set; } = typeof(string);
        public object ValueInfo { get { return Value; } set { Value = value; } }
    }
    public class ParameterCollection : List<Parameter>
    {
        public void AddRange(Parameter[] parameters) { base.AddRange(parameters); }
        public Parameter this[string name] { get { return this.FirstOrDefault(p => p.Name == name); } }
    }
}

namespace DevExpress.XtraReports
{
    public interface IReport { }
}

namespace DevExpress.XtraReports.UI
{
    public class ComponentStorageCollection : List<IComponent>
    {
        public void AddRange(IComponent[] components) { base.AddRange(components); }
    }
}
