// Stand-in for DevExpress.XtraRichEdit (RichEditControl) and DevExpress.XtraRichEdit.API.Native
// (Document, DocumentRange, DocumentPosition, CharacterProperties) over
// System.Windows.Forms.RichTextBox: positions are character offsets in the box's text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// Wraps a WinForms RichTextBox so that code written against the rich-edit control and its
    /// document API runs on it. Document positions and ranges are character offsets into the box's
    /// text, and range operations work by selecting that span in the box and then reading or
    /// replacing the selection.
    /// </summary>
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }
    public enum RichEditRulerVisibility { Auto, Visible, Hidden }

    public class RichEditViews
    {
        public SimpleView SimpleView { get; } = new SimpleView();
        public DraftView DraftView { get; } = new DraftView();
        public PrintLayoutView PrintLayoutView { get; } = new PrintLayoutView();
    }
    /// <summary>The text box shows its text as one page.</summary>
    public class RichEditView
    {
        public System.Windows.Forms.Padding Padding { get; set; }
        public bool AllowDisplayLineNumbers { get; set; }
        public float ZoomFactor { get; set; } = 1f;
        /// <summary>
        /// Always one page, and PageCountChanged is never raised, unlike the library, whose
        /// page-based views count the pages they lay out.
        /// </summary>
        public int PageCount { get { return 1; } }
        public event EventHandler PageCountChanged;
    }
    public class SimpleView : RichEditView { }
    public class DraftView : RichEditView { }
    public class PrintLayoutView : RichEditView { }

    public class RichEditAppearance
    {
        public DevExpress.Utils.AppearanceObject Text { get; } = new DevExpress.Utils.AppearanceObject();
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(ContextMenuStrip menu) { Menu = menu; }
        public ContextMenuStrip Menu { get; private set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RichEditControlOptions
    {
        public RichEditHorizontalScrollbarOptions HorizontalScrollbar { get; } = new RichEditHorizontalScrollbarOptions();
        public RichEditVerticalScrollbarOptions VerticalScrollbar { get; } = new RichEditVerticalScrollbarOptions();
        public RichEditHorizontalRulerOptions HorizontalRuler { get; } = new RichEditHorizontalRulerOptions();
        public RichEditVerticalRulerOptions VerticalRuler { get; } = new RichEditVerticalRulerOptions();
        public RichEditMailMergeOptions MailMerge { get; } = new RichEditMailMergeOptions();
        public RichEditFieldOptions Fields { get; } = new RichEditFieldOptions();
        public RichEditDocumentExportOptions Export { get; } = new RichEditDocumentExportOptions();
    }
    public class RichEditMailMergeOptions { public bool KeepLastParagraph { get; set; } }
    public class RichEditFieldOptions { public bool UseCurrentCultureDateTimeFormat { get; set; } public bool UseCurrentCultureNumberFormat { get; set; } }
    public class RichEditDocumentExportOptions { public DevExpress.XtraRichEdit.Export.PlainText.PlainTextDocumentExporterOptions PlainText { get; } = new DevExpress.XtraRichEdit.Export.PlainText.PlainTextDocumentExporterOptions(); }
    public class RichEditHorizontalScrollbarOptions { public RichEditScrollbarVisibility Visibility { get; set; } }
    public class RichEditVerticalScrollbarOptions { public RichEditScrollbarVisibility Visibility { get; set; } }
    public class RichEditHorizontalRulerOptions { public RichEditRulerVisibility Visibility { get; set; } }
    public class RichEditVerticalRulerOptions { public RichEditRulerVisibility Visibility { get; set; } }

    public class RichEditControl : RichTextBox
    {
        public RichEditControl() { Document = new RichEditDocument(this); }
        public Document Document { get; private set; }
        public string RtfText { get { return Document.RtfText; } set { if (string.IsNullOrEmpty(value)) Text = ""; else if (value.TrimStart().StartsWith("{\\rtf")) Rtf = value; else Text = value; } }
        /// <summary>
        /// In this stub it gives and takes plain text, while the library's HtmlText reads and
        /// writes HTML markup.
        /// </summary>
        public string HtmlText { get { return Text; } set { Text = DevExpress.XtraReports.UI.RtfText.HtmlToPlainText(value); } }
        public RichEditViewType ActiveViewType { get; set; }
        public RichEditViews Views { get; } = new RichEditViews();
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public DevExpress.Office.DocumentUnit Unit { get; set; }
        public RichEditAppearance Appearance { get; } = new RichEditAppearance();
        public bool EnableToolTips { get; set; }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public RichEditView ActiveView { get { return ActiveViewType == RichEditViewType.Draft ? (RichEditView)Views.DraftView : ActiveViewType == RichEditViewType.Simple ? (RichEditView)Views.SimpleView : Views.PrintLayoutView; } }
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || PopupMenuShowing == null) return;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Cut", null, (s, a) => Cut());
            menu.Items.Add("Copy", null, (s, a) => Copy());
            menu.Items.Add("Paste", null, (s, a) => Paste());
            PopupMenuShowing(this, new PopupMenuShowingEventArgs(menu));
            menu.Show(this, e.Location);
        }
    }

    internal class RichEditDocument : Document
    {
        private readonly RichEditControl _box;
        internal RichEditDocument(RichEditControl box) { _box = box; }
        internal override RichTextBox Box { get { return _box; } }
    }
}

namespace DevExpress.Office
{
    public enum DocumentUnit { Document, Inch, Millimeter, Centimeter, Point }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }

    public class DocumentPosition
    {
        internal DocumentPosition(int offset) { Offset = offset; }
        internal int Offset { get; private set; }
        public int ToInt() { return Offset; }
        public override string ToString() { return Offset.ToString(); }
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int length) { Start = new DocumentPosition(start); End = new DocumentPosition(start + Math.Max(0, length)); Length = Math.Max(0, length); }
        public DocumentPosition Start { get; private set; }
        public DocumentPosition End { get; private set; }
        public int Length { get; private set; }
    }

    public class CharacterProperties
    {
        internal DocumentRange Range;
        public string FontName { get; set; }
        public float? FontSize { get; set; }
        public bool? Bold { get; set; }
        public bool? Italic { get; set; }
        public Color? ForeColor { get; set; }
    }

    public class Paragraph
    {
        internal Paragraph(DocumentRange range) { Range = range; }
        public DocumentRange Range { get; private set; }
    }

    public class ParagraphCollection : List<Paragraph> { }

    public class SectionPage
    {
        public bool Landscape { get; set; }
        public System.Drawing.Printing.PaperKind PaperKind { get; set; }
        public float Height { get; set; }
        public float Width { get; set; }
    }
    public class SectionMargins
    {
        public float Top { get; set; }
        public float Bottom { get; set; }
        public float Left { get; set; }
        public float Right { get; set; }
    }
    public class Section
    {
        public SectionPage Page { get; } = new SectionPage();
        public SectionMargins Margins { get; } = new SectionMargins();
    }
    public class SectionCollection : List<Section> { }

    public abstract class Document
    {
        internal abstract RichTextBox Box { get; }
        private readonly SectionCollection _sections = new SectionCollection { new Section() };
        public SectionCollection Sections { get { return _sections; } }
        public DevExpress.Office.DocumentUnit Unit { get; set; }
        public DocumentPosition CaretPosition { get { return new DocumentPosition(Box.SelectionStart); } set { Box.Select(value.ToInt(), 0); } }
        public DocumentRange Range { get { return new DocumentRange(0, Box.TextLength); } }
        public string Text { get { return Box.Text; } }
        public string RtfText { get { return UnicodeRtf(Box.Rtf); } set { Box.Rtf = value; } }
        public string HtmlText { get { return Box.Text; } set { Box.Text = DevExpress.XtraReports.UI.RtfText.HtmlToPlainText(value); } }

        public ParagraphCollection Paragraphs
        {
            get
            {
                ParagraphCollection list = new ParagraphCollection();
                string t = Box.Text;
                int start = 0;
                for (int i = 0; i <= t.Length; i++)
                {
                    if (i == t.Length || t[i] == '\n')
                    {
                        list.Add(new Paragraph(new DocumentRange(start, i - start)));
                        start = i + 1;
                    }
                }
                return list;
            }
        }

        public DocumentRange CreateRange(DocumentPosition start, int length) { return CreateRange(start.ToInt(), length); }
        public DocumentRange CreateRange(int start, int length)
        {
            int s = Math.Max(0, Math.Min(start, Box.TextLength));
            return new DocumentRange(s, Math.Max(0, Math.Min(length, Box.TextLength - s)));
        }
        public DocumentPosition CreatePosition(int offset) { return new DocumentPosition(offset); }

        /// <summary>
        /// The WholeWord flag is ignored in this stub, so matches inside longer words are found
        /// too, unlike the library.
        /// </summary>
        public DocumentRange[] FindAll(string text, SearchOptions options)
        {
            List<DocumentRange> found = new List<DocumentRange>();
            if (string.IsNullOrEmpty(text)) return found.ToArray();
            string t = Box.Text;
            StringComparison cmp = (options & SearchOptions.CaseSensitive) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int i = t.IndexOf(text, cmp); i >= 0; i = t.IndexOf(text, i + text.Length, cmp)) found.Add(new DocumentRange(i, text.Length));
            return found.ToArray();
        }
        public DocumentRange[] FindAll(string text, SearchOptions options, DocumentRange range) { return FindAll(text, options).Where(r => r.Start.ToInt() >= range.Start.ToInt() && r.End.ToInt() <= range.End.ToInt()).ToArray(); }

        public string GetText(DocumentRange range) { return Box.Text.Substring(range.Start.ToInt(), range.Length); }
        /// <summary>
        /// This leaves the caret at the start with nothing selected, where the library's GetRtfText
        /// leaves the user's selection alone.
        /// </summary>
        public string GetRtfText(DocumentRange range)
        {
            Box.Select(range.Start.ToInt(), range.Length);
            string rtf = UnicodeRtf(Box.SelectedRtf);
            Box.Select(0, 0);
            return rtf;
        }

        /// <summary>
        /// Mono's RichTextBox writes a character above U+00FF as \' with its whole hex code (an en dash
        /// as \'2013, which reads back as a space and "13"); such a character is written as \uN? instead.
        /// </summary>
        private string UnicodeRtf(string rtf)
        {
            foreach (char c in Box.Text.Where(c => c > 0xFF).Distinct().OrderByDescending(c => c)) rtf = rtf.Replace("\\'" + ((int)c).ToString("X2"), "\\u" + (short)c + "?");
            return rtf;
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range) { return new CharacterProperties { Range = range }; }
        public void EndUpdateCharacters(CharacterProperties cp)
        {
            if (cp == null || cp.Range == null) return;
            int start = cp.Range.Start.ToInt(), length = cp.Range.Length;
            Box.Select(start, length);
            Font f = Box.SelectionFont ?? Box.Font;
            FontStyle style = f.Style;
            if (cp.Bold.HasValue) style = cp.Bold.Value ? style | FontStyle.Bold : style & ~FontStyle.Bold;
            if (cp.Italic.HasValue) style = cp.Italic.Value ? style | FontStyle.Italic : style & ~FontStyle.Italic;
            Box.SelectionFont = new Font(cp.FontName ?? f.FontFamily.Name, cp.FontSize ?? f.Size, style);
            if (cp.ForeColor.HasValue) Box.SelectionColor = cp.ForeColor.Value;
            Box.Select(0, 0);
        }
        /// <summary>
        /// Empty in this stub, while the library defers layout and redrawing until the matching
        /// EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void AppendText(string text) { Box.AppendText(text); }
        public void InsertText(DocumentPosition pos, string text) { Box.Select(pos.ToInt(), 0); Box.SelectedText = text; }
        public void Delete(DocumentRange range) { Box.Select(range.Start.ToInt(), range.Length); Box.SelectedText = ""; }
    }
}

namespace DevExpress.XtraRichEdit.Export.PlainText
{
    public enum ExportFinalParagraphMark { Always, Never, SelectionOnly }
    public class PlainTextDocumentExporterOptions { public ExportFinalParagraphMark ExportFinalParagraphMark { get; set; } }
}
