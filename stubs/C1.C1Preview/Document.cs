// Stand-in for C1.C1Preview.C1PrintDocument, C1MultiDocument, PageLayout, C1PageSettings and the export classes
// (C1.C1Preview.Export) of the ComponentOne C1Preview library. The document holds what the code adds; Generate
// lays the body out on pages of the page settings' size so that page counts and fragment bounds can be read back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using C1.C1Preview.Export;

namespace C1.C1Preview
{
    public enum OutputRangeTypeEnum { All, PageRange, Current }

    public class OutputRange
    {
        public OutputRange()
        {
            RangeType = OutputRangeTypeEnum.All;
        }

        public OutputRangeTypeEnum RangeType { get; set; }
    }

    public class C1PageSettings
    {
        private static readonly Dictionary<PaperKind, SizeD> s_paperMm = new Dictionary<PaperKind, SizeD>
        {
            { PaperKind.A3, new SizeD(297, 420) },
            { PaperKind.A4, new SizeD(210, 297) },
            { PaperKind.A5, new SizeD(148, 210) },
            { PaperKind.Letter, new SizeD(215.9, 279.4) },
            { PaperKind.Legal, new SizeD(215.9, 355.6) },
        };

        public C1PageSettings()
        {
            PaperKind = PaperKind.A4;
            LeftMargin = TopMargin = RightMargin = BottomMargin = new Unit(1, UnitTypeEnum.Inch);
        }

        /// <summary>
        /// Only the color, paper, orientation and margin arguments are kept here. The paper source,
        /// copies, printer name and resolution arguments are dropped, while the library's
        /// C1PageSettings keeps them.
        /// </summary>
        public C1PageSettings(bool color, PaperKind paperKind, bool landscape, Unit leftMargin, Unit topMargin, Unit rightMargin, Unit bottomMargin,
                              PaperSourceKind paperSource, int copies, string printerName, PrinterResolutionKind resolutionKind, int xResolution, int yResolution)
        {
            Color = color;
            PaperKind = paperKind;
            Landscape = landscape;
            LeftMargin = leftMargin;
            TopMargin = topMargin;
            RightMargin = rightMargin;
            BottomMargin = bottomMargin;
        }

        public bool Color { get; set; }
        public PaperKind PaperKind { get; set; }
        public bool Landscape { get; set; }
        public Unit LeftMargin { get; set; }
        public Unit TopMargin { get; set; }
        public Unit RightMargin { get; set; }
        public Unit BottomMargin { get; set; }

        /// <summary>
        /// Paper size in millimetres, turned for landscape.
        /// </summary>
        public SizeD PaperSizeMm
        {
            get
            {
                SizeD size;
                // Here a paper kind missing from the five-entry table is measured as A4. The
                // library uses the real size of the chosen paper.
                if (!s_paperMm.TryGetValue(PaperKind, out size))
                    size = s_paperMm[PaperKind.A4];
                return Landscape ? new SizeD(size.Height, size.Width) : size;
            }
        }
    }

    public class PageLayout
    {
        public RenderObject PageHeader { get; set; }
        public RenderObject PageFooter { get; set; }
        public C1PageSettings PageSettings { get; set; }
    }

    public class PageLayouts
    {
        public PageLayout Default { get; set; } = new PageLayout { PageSettings = new C1PageSettings() };
        public PageLayout FirstPage { get; set; }
        public PageLayout EvenPages { get; set; }
        public PageLayout OddPages { get; set; }
    }

    public class Page
    {
        public int PageNo { get; internal set; }
    }

    public class PageCollection : IEnumerable<Page>
    {
        internal readonly List<Page> m_pages = new List<Page>();

        public int Count
        {
            get { return m_pages.Count; }
        }

        public Page this[int index]
        {
            get { return m_pages[index]; }
        }

        public IEnumerator<Page> GetEnumerator()
        {
            return m_pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_pages.GetEnumerator();
        }
    }

    public class DocumentInfo
    {
        public string Creator { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
    }

    public class PageConfigureEventArgs : EventArgs
    {
        public PageConfigureEventArgs(Page page)
        {
            Page = page;
        }

        public Page Page { get; private set; }
    }

    public delegate void PageConfigureEventHandler(C1PrintDocument sender, PageConfigureEventArgs e);

    public class C1PrintDocument
    {
        public C1PrintDocument()
        {
            Body = new RenderArea();
            PageLayouts = new PageLayouts();
            DefaultUnit = UnitTypeEnum.Mm;
            ResolvedUnit = UnitTypeEnum.Mm;
            Pages = new PageCollection();
            DocumentInfo = new DocumentInfo();
        }

        public RenderArea Body { get; private set; }
        public PageLayouts PageLayouts { get; private set; }
        public UnitTypeEnum DefaultUnit { get; set; }
        public UnitTypeEnum ResolvedUnit { get; set; }
        public bool UseGdiPlusTextRendering { get; set; }
        public EmfType EmfType { get; set; }
        public PageCollection Pages { get; private set; }
        public DocumentInfo DocumentInfo { get; private set; }
        public Type TagsInputDialogClass { get; set; }

        public event PageConfigureEventHandler PageConfigure;

        /// <summary>
        /// The default page layout.
        /// </summary>
        public PageLayout PageLayout
        {
            get { return PageLayouts.Default; }
            set { PageLayouts.Default = value; }
        }

        public void Clear()
        {
            Body = new RenderArea();
            Pages.m_pages.Clear();
        }

        /// <summary>
        /// Lays the body's objects one under the other on pages of the layout's size: a page ends at a
        /// page break or when the next object does not fit (an object taller than a page takes the pages it needs).
        /// </summary>
        public void Generate()
        {
            Pages.m_pages.Clear();
            C1PageSettings settings = (PageLayouts.Default.PageSettings ?? new C1PageSettings());
            SizeD paper = settings.PaperSizeMm;
            double width = paper.Width - RenderObject.ToMm(settings.LeftMargin) - RenderObject.ToMm(settings.RightMargin);
            double pageHeight = paper.Height - RenderObject.ToMm(settings.TopMargin) - RenderObject.ToMm(settings.BottomMargin);
            // Only the default layout's header and footer heights are taken from the page height
            // here. FirstPage, EvenPages and OddPages are never consulted, whereas C1Preview
            // applies those layouts to their own pages.
            PageLayout header = PageLayouts.Default;
            if (header.PageHeader != null)
                pageHeight -= header.PageHeader.CalcSize(new Unit(width, UnitTypeEnum.Mm), Unit.Auto).Height;
            if (header.PageFooter != null)
                pageHeight -= header.PageFooter.CalcSize(new Unit(width, UnitTypeEnum.Mm), Unit.Auto).Height;

            int pages = 1;
            double y = 0;
            for (int i = 0; i < Body.Children.Count; i++)
            {
                RenderObject obj = Body.Children[i];
                if (obj.BreakBefore == BreakEnum.Page && y > 0)
                {
                    pages++;
                    y = 0;
                }
                SizeD size = obj.CalcSize(obj.Width.IsAuto ? new Unit(width, UnitTypeEnum.Mm) : obj.Width, Unit.Auto);
                if (y > 0 && pageHeight > 0 && y + size.Height > pageHeight)
                {
                    pages++;
                    y = 0;
                }
                // Here each fragment's bounds start at x 0 and at the object's offset on its page,
                // so a caller can read back only this single-column position.
                obj.FirstFragment = new RenderFragment { BoundsOnPage = new RectangleD(0, y, size.Width, size.Height) };
                y += size.Height;
                while (pageHeight > 0 && y > pageHeight)
                {
                    pages++;
                    y -= pageHeight;
                }
                if (obj.BreakAfter == BreakEnum.Page && i < Body.Children.Count - 1)
                {
                    pages++;
                    y = 0;
                }
            }
            for (int p = 1; p <= pages; p++)
            {
                Page page = new Page { PageNo = p };
                Pages.m_pages.Add(page);
                if (PageConfigure != null)
                    PageConfigure(this, new PageConfigureEventArgs(page));
            }
        }

        public void Reflow()
        {
            Generate();
        }

        /// <summary>
        /// Generates the document when that has not been done and hands it to the export provider.
        /// </summary>
        public void Export(string fileName, ExportProvider exportProvider, OutputRange range, bool showOptions)
        {
            if (Pages.Count == 0)
                Generate();
            // In this stub showOptions is ignored and nothing is shown before exporting. In
            // C1Preview, true makes the export open its options dialog first.
            exportProvider.Export(this, fileName, range);
        }
    }

    public class C1MultiDocumentItem
    {
        private readonly object m_document;

        internal C1MultiDocumentItem(object document)
        {
            m_document = document;
        }

        public object GetDocument()
        {
            return m_document;
        }
    }

    public class C1MultiDocumentItemCollection : IEnumerable<C1MultiDocumentItem>
    {
        private readonly List<C1MultiDocumentItem> m_items = new List<C1MultiDocumentItem>();

        public int Count
        {
            get { return m_items.Count; }
        }

        public C1MultiDocumentItem this[int index]
        {
            get { return m_items[index]; }
        }

        public C1MultiDocumentItem Add(C1PrintDocument document)
        {
            C1MultiDocumentItem item = new C1MultiDocumentItem(document);
            m_items.Add(item);
            return item;
        }

        public void Clear()
        {
            m_items.Clear();
        }

        public IEnumerator<C1MultiDocumentItem> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }

    public class C1MultiDocument
    {
        public C1MultiDocumentItemCollection Items { get; } = new C1MultiDocumentItemCollection();
        public bool UseGdiPlusTextRendering { get; set; }
        public EmfType EmfType { get; set; }

        public void Generate()
        {
            foreach (C1MultiDocumentItem item in Items)
                ((C1PrintDocument)item.GetDocument()).Generate();
        }

        public void Clear()
        {
            Items.Clear();
        }

        /// <summary>
        /// Hands each document, in order, to the export provider.
        /// </summary>
        public void Export(string fileName, ExportProvider exportProvider, OutputRange range, bool showOptions)
        {
            // Here each document is exported in turn under the same fileName. The library's
            // C1MultiDocument exports all its documents as one output.
            foreach (C1MultiDocumentItem item in Items)
                ((C1PrintDocument)item.GetDocument()).Export(fileName, exportProvider, range, showOptions);
        }
    }
}

namespace C1.C1Preview.Export
{
    public abstract class ExportProvider
    {
        public virtual bool CanExportRange(OutputRangeTypeEnum rangeType)
        {
            return true;
        }

        internal abstract void Export(C1PrintDocument document, string fileName, OutputRange range);
    }

    /// <summary>
    /// PDF export. The stand-in has no PDF writer: the document stays in memory and no file is written.
    /// </summary>
    public class PdfExportProvider : ExportProvider
    {
        /// <summary>
        /// This body is empty, so nothing reaches the disk and the file named by fileName is
        /// neither created nor replaced, unlike the library's PDF export.
        /// </summary>
        internal override void Export(C1PrintDocument document, string fileName, OutputRange range)
        {
        }
    }
}
