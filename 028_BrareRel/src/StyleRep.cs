/*
 * Defines the fonts, colours, line styles and sizes of the reports and applies them to C1Preview
 * RenderTable rows and TableCell objects. Fonts come from FontCache under RepFontName, which
 * depends on the current language, and each Unit or LineDef getter builds a new object on every
 * read. The section-header methods insert rows into a table and format them, taking style values
 * from the shared FppUtility.RepStyle instance. The SetBoldCellStyle and SetCellStyle overloads
 * chain down to one base method each, and SetCellBarCode prepares a code and encodes it with
 * FppUtility.CodificaBC for the barcode font.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using C1.C1Preview;
using DorraLor.Core.FPPro;

namespace BrareRel
{
    public class StyleRep
    {
        public Unit GridwhiteLineSepWidth
        {
            get { return new Unit("0.5mm"); }
        }

        public int SectionHeaderHeight
        {
            get { return 11; }
        }

        public LineDef GridWhiteLineSep
        {
            get { return new LineDef(GridwhiteLineSepWidth, Color.White); }
        }
        public Color SectionHeaderBackgroundColor
        {
            get { return Color.FromArgb(255, 230, 230, 230); }
        }

        /// <summary>
        /// Size 13 bold; the two-column header pairs it with the size-8 bold font below.
        /// </summary>
        public Font SectionHeaderFontTitle
        {
            get
            {
                return FontCache.GetFontObject(RepFontName, 13, FontStyle.Bold);
            }
        }

        public Font SectionHeaderFontTitleTwo
        {
            get
            {
                return FontCache.GetFontObject(RepFontName, 8, FontStyle.Bold);
            }
        }

        public int RowSectionTitleHeight
        {
            get { return 6; }
        }

        public LineDef GridLineStyle
        {
            get { return new LineDef((Unit)"0.1mm", Color.Black); }
        }

        public LineDef GridLineSepSectionStyle
        {
            get
            {
                return new LineDef((Unit)"0.5mm", Color.Black);
            }
        }

        public LineDef GridLineDashedStyle
        {
            get
            {
                return new LineDef((Unit)"0.1mm", Color.Gray);
            }
        }

        /// <summary>
        /// Chinese selects a different font family; every font in this class except the barcode and
        /// info-marker fonts is built with this name.
        /// </summary>
        public string RepFontName
        {
            get
            {
                if (DorraLor.Core.FPPro.LanguagesSetup.CurrentFpProLanguage == DorraLor.Core.FPPro.LanguageSetup.Cn)
                    return "simsun-extb";
                else
                    return "calibri";
            }
        }

        public StyleRep()
        {
        }

        /// <summary>
        /// Inserts two rows at rowIndex, a title row and a spacer row below it, so rows from
        /// rowIndex on move down by two and later indexes must allow for that.
        /// </summary>
        public void SetSectionHeaderTitleStyle(RenderTable rndTable, int rowIndex, bool mustBreakPage, string title)
        {
            // Aggiungo spazio prima del titolo di sezione
            rndTable.Rows.Insert(rowIndex);

            if (mustBreakPage)
            {
                rndTable.Rows[rowIndex].PageBreakBehavior = PageBreakBehaviorEnum.MustBreak;
            }

            // Mi predispongo per una riga vuota subito dopo il titolo
            for (int i = 0; i < rndTable.Cols.Count; i++)
            {
                // Gives each cell of the title row a bold bottom border, drawing a line under the
                // title across the table.
                rndTable.Cells[rowIndex, i].CellStyle.Borders.Bottom = LineDef.DefaultBold;
            }

            // This height of 7 is overwritten below by RowSectionTitleHeight, so the title row
            // ends up at 6.
            rndTable.Rows[rowIndex].Height = 7;

            //Aggiungo subito una riga di spazio vuoto per restituire una tabella simmertica
            //intorno alla condizione.
            rndTable.Rows.Insert(rowIndex + 1);
            // Spacer row below the title; it is spanned like the title row but gets no text.
            rndTable.Rows[rowIndex + 1].Height = 3;

            //Unifico le celle (intero lato della tabella) e riduco la dimensione delle righe a 6mm
            rndTable.Rows[rowIndex].Height = FppUtility.RepStyle.RowSectionTitleHeight;
            // Both rows become one cell across every column, so only cell 0 carries the title and
            // its style.
            rndTable.Cells[rowIndex + 1, 0].SpanCols = rndTable.Cols.Count;
            rndTable.Cells[rowIndex, 0].SpanCols = rndTable.Cols.Count;
            rndTable.Cells[rowIndex, 0].CellStyle.Padding.Right = 1;
            rndTable.Cells[rowIndex, 0].CellStyle.BackColor = FppUtility.RepStyle.SectionHeaderBackgroundColor;
            // Left and right borders use the same grey as the background, so they draw no visible
            // line of their own.
            rndTable.Cells[rowIndex, 0].CellStyle.Borders.Left = new LineDef((Unit)"3pix", FppUtility.RepStyle.SectionHeaderBackgroundColor);
            rndTable.Cells[rowIndex, 0].CellStyle.Borders.Right = new LineDef((Unit)"3pix", FppUtility.RepStyle.SectionHeaderBackgroundColor);
            rndTable.Cells[rowIndex, 0].Style.TextAlignHorz = AlignHorzEnum.Right;
            rndTable.Cells[rowIndex, 0].Style.TextAlignVert = AlignVertEnum.Center;
            rndTable.Cells[rowIndex, 0].Style.Font = FppUtility.RepStyle.SectionHeaderFontTitle;
            rndTable.Cells[rowIndex, 0].Text = title;
        }


        /// <summary>
        /// Same two inserted rows as SetSectionHeaderTitleStyle, but each row is split into two
        /// spanned halves and no text is set here.
        /// </summary>
        public void SetSectionHeaderTitleStyleTwoCol(RenderTable rndTable, int rowIndex, bool mustBreakPage)
        {
            // Aggiungo spazio prima del titolo di sezione
            rndTable.Rows.Insert(rowIndex);

            if (mustBreakPage)
            {
                rndTable.Rows[rowIndex].PageBreakBehavior = PageBreakBehaviorEnum.MustBreak;
            }

            // Mi predispongo per una riga vuota subito dopo il titolo
            for (int i = 0; i < rndTable.Cols.Count; i++)
            {
                rndTable.Cells[rowIndex, i].CellStyle.Borders.Bottom = LineDef.DefaultBold;
            }

            rndTable.Rows[rowIndex].Height = 7;

            //Aggiungo subito una riga di spazio vuoto per restituire una tabella simmertica
            //intorno alla condizione.
            rndTable.Rows.Insert(rowIndex + 1);
            rndTable.Rows[rowIndex + 1].Height = 3;

            //Unifico le celle (intero lato della tabella) e riduco la dimensione delle righe a 6mm
            rndTable.Rows[rowIndex].Height = FppUtility.RepStyle.RowSectionTitleHeight;
            // Halves use integer division: with 6 columns they cover 0–2 and 3–5; with 5 they
            // cover 0–1 and 2–3, and column 4 is in neither span.
            rndTable.Cells[rowIndex + 1, 0].SpanCols = rndTable.Cols.Count / 2;
            rndTable.Cells[rowIndex, 0].SpanCols = rndTable.Cols.Count / 2;
            rndTable.Cells[rowIndex, 0].CellStyle.Padding.Right = 1;
            rndTable.Cells[rowIndex, 0].CellStyle.BackColor = FppUtility.RepStyle.SectionHeaderBackgroundColor;
            rndTable.Cells[rowIndex, 0].CellStyle.Borders.Left = new LineDef((Unit)"3pix", FppUtility.RepStyle.SectionHeaderBackgroundColor);
            rndTable.Cells[rowIndex, 0].CellStyle.Borders.Right = new LineDef((Unit)"3pix", FppUtility.RepStyle.SectionHeaderBackgroundColor);
            // The left half is left-aligned in the size-8 font, while the right half below is
            // right-aligned in the size-13 title font.
            rndTable.Cells[rowIndex, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
            rndTable.Cells[rowIndex, 0].Style.TextAlignVert = AlignVertEnum.Center;
            rndTable.Cells[rowIndex, 0].Style.Font = FppUtility.RepStyle.SectionHeaderFontTitleTwo;

            rndTable.Cells[rowIndex + 1, rndTable.Cols.Count / 2].SpanCols = rndTable.Cols.Count / 2;
            rndTable.Cells[rowIndex, rndTable.Cols.Count / 2].SpanCols = rndTable.Cols.Count / 2;
            rndTable.Cells[rowIndex, rndTable.Cols.Count / 2].CellStyle.Padding.Right = 1;
            rndTable.Cells[rowIndex, rndTable.Cols.Count / 2].CellStyle.BackColor = FppUtility.RepStyle.SectionHeaderBackgroundColor;
            rndTable.Cells[rowIndex, rndTable.Cols.Count / 2].CellStyle.Borders.Left = new LineDef((Unit)"3pix", FppUtility.RepStyle.SectionHeaderBackgroundColor);
            rndTable.Cells[rowIndex, rndTable.Cols.Count / 2].CellStyle.Borders.Right = new LineDef((Unit)"3pix", FppUtility.RepStyle.SectionHeaderBackgroundColor);
            rndTable.Cells[rowIndex, rndTable.Cols.Count / 2].Style.TextAlignHorz = AlignHorzEnum.Right;
            rndTable.Cells[rowIndex, rndTable.Cols.Count / 2].Style.TextAlignVert = AlignVertEnum.Center;
            rndTable.Cells[rowIndex, rndTable.Cols.Count / 2].Style.Font = FppUtility.RepStyle.SectionHeaderFontTitle;
        }

        /// <summary>
        /// Title-less form; the title cell gets an empty string as its text.
        /// </summary>
        public void SetSectionHeaderTitleStyle(RenderTable rndTable, int rowIndex, bool mustBreakPage)
        {
            SetSectionHeaderTitleStyle(rndTable, rowIndex, mustBreakPage, string.Empty);
        }

        /// <summary>
        /// Imposta lo stile della cella come per una descrizione dele colonne della tabella di riepilogo
        /// </summary>
        /// <param name="cell"></param>
        public void SetBoldCellStyle(TableCell cell, string text, bool bottomBorderDashed, int fontsize, double paddingLeft = 0.5)
        {
            // The requested size is raised by one before the font is fetched, so passing 8 gives
            // size 9 bold; every SetBoldCellStyle overload ends up here.
            fontsize++;

            System.Drawing.Font font = FontCache.GetFontObject(RepFontName, fontsize, FontStyle.Bold);
            cell.Style.Font = font;

            if (bottomBorderDashed)
            {
                cell.CellStyle.Borders.Bottom = GridLineDashedStyle;
            }

            //Imposta il padding
            cell.CellStyle.Padding.Left = paddingLeft;

            //Inserisce il testo
            cell.Text = text;
        }

        /// <summary>
        /// Imposta lo stile della cella come per una descrizione dele colonne della tabella di riepilogo
        /// </summary>
        /// <param name="cell"></param>
        public void SetBoldCellStyle(TableCell cell, string text, bool bottomBorderDashed, AlignHorzEnum alignHoriz, int fontSize, double paddingLeft = 0.5)
        {
            SetBoldCellStyle(cell, text, bottomBorderDashed, fontSize, paddingLeft);

            cell.Style.TextAlignHorz = alignHoriz;
        }

        /// <summary>
        /// Imposta lo stile della cella come per una descrizione dele colonne della tabella di riepilogo
        /// </summary>
        /// <param name="cell"></param>
        public void SetBoldCellStyle(TableCell cell, string text, bool bottomBorderDashed, AlignHorzEnum alignHoriz, int fontSize, bool setBackColorToGray)
        {
            // Calls with padding 0.5, then sets the grey background on cell.Style, whereas
            // SetCellStyle puts it on cell.CellStyle.
            SetBoldCellStyle(cell, text, bottomBorderDashed, alignHoriz, fontSize, 0.5);

            if (setBackColorToGray)
            {
                cell.Style.BackColor = SectionHeaderBackgroundColor;
            }
        }

        /// <summary>
        /// Imposta lo stile della cella come per una descrizione dele colonne della tabella di riepilogo
        /// </summary>
        /// <param name="cell"></param>
        public void SetBoldCellStyle(TableCell cell, string text, bool bottomBorderDashed, AlignVertEnum alignVert, AlignHorzEnum alignHoriz, int fontSize, bool setBackColorToGray = false)
        {
            // Chains through the overloads down to the base one (font size raised by one, padding
            // 0.5), then adds the vertical alignment.
            SetBoldCellStyle(cell, text, bottomBorderDashed, alignHoriz, fontSize, setBackColorToGray);

            if (setBackColorToGray)
            {
                cell.Style.BackColor = SectionHeaderBackgroundColor;
            }

            cell.Style.TextAlignVert = alignVert;
        }

        public void SetCellInfoStyle(TableCell cell, string text, int fontSize)
        {
            // The marker in cell [1,0] is the character "i" drawn in this symbol font.
            Font fontwebding = FontCache.GetFontObject("webdings", fontSize, FontStyle.Regular);

            // Replaces the cell content with a nested 2-row, 3-column table: a thin first row
            // carrying the 0.5 mm separator over columns 0 and 1, then the marker and the text;
            // column 2 has no set width.
            RenderTable rndTable = new RenderTable(2, 3);

            rndTable.Rows[0].Height = 0.5;
            rndTable.Cells[0, 0].Style.Borders.Top = GridLineSepSectionStyle;
            rndTable.Cells[0, 0].Style.Spacing.Top = 2;
            rndTable.Cells[0, 0].Style.Padding.Top = 1;
            rndTable.Cells[0, 1].Style.Borders.Top = GridLineSepSectionStyle;
            rndTable.Cols[0].Width = 5;
            rndTable.Cols[1].Width = 2;

            rndTable.Cells[1, 0].Text = "i";
            rndTable.Cells[1, 0].Style.Font = fontwebding;

            // The text is italic and one size smaller than fontSize.
            Font fontCn = FontCache.GetFontObject(RepFontName, fontSize - 1, FontStyle.Italic);

            rndTable.Rows[1].Height = 4;
            rndTable.Cells[1, 2].Text = text;
            rndTable.Cells[1, 2].Style.Font = fontCn;
            rndTable.Cells[1, 2].Style.TextAlignVert = AlignVertEnum.Center;
            rndTable.Cells[1, 2].Style.TextAlignHorz = AlignHorzEnum.Left;

            cell.RenderObject = rndTable;
        }

        /// <summary>
        /// Imposta lo stile della cella come per una descrizione dele colonne della tabella di riepilogo
        /// </summary>
        /// <param name="cell"></param>
        public void SetCellStyle(TableCell cell, string text, bool bottomBorderDashed, bool setBackColorToGray, int fontSize, AlignHorzEnum horzAlignEnum = AlignHorzEnum.Left, AlignVertEnum vertAlignEnum = AlignVertEnum.Top, double padding = 0.5)
        {
            // Font and both alignments go to cell.Style and cell.CellStyle alike, while border,
            // background and padding go only to CellStyle; keep both in step when changing them.
            Font font = FontCache.GetFontObject(RepFontName, fontSize, FontStyle.Regular);
            cell.Style.Font = font;
            cell.CellStyle.Font = font;
            if (bottomBorderDashed)
            {
                cell.CellStyle.Borders.Bottom = GridLineDashedStyle;
            }

            if (setBackColorToGray)
            {
                cell.CellStyle.BackColor = SectionHeaderBackgroundColor;
            }

            //Imposta il padding
            cell.CellStyle.Padding.Left = padding;

            //Inserisce il testo
            cell.Text = text;

            cell.CellStyle.TextAlignVert = vertAlignEnum;
            cell.CellStyle.TextAlignHorz = horzAlignEnum;
            cell.Style.TextAlignHorz = horzAlignEnum;
            cell.Style.TextAlignVert = vertAlignEnum;
        }

        /// <summary>
        /// Imposta lo stile della cella come per una descrizione dele colonne della tabella di riepilogo
        /// </summary>
        /// <param name="cell"></param>
        public void SetCellStyle(TableCell cell, string text, bool bottomBorderDashed, bool setBackColorToGray, int fontSize)
        {
            // Same as the full overload with its defaults: left, top, padding 0.5.
            SetCellStyle(cell, text, bottomBorderDashed, setBackColorToGray, fontSize, AlignHorzEnum.Left, AlignVertEnum.Top, 0.5);
        }

        /// <summary>
        /// Static, so the barcode font is fetched once, when StyleRep is first used, and shared by
        /// every instance and call.
        /// </summary>
        public static Font _fnBC = FontCache.GetFontObject("EAN13", 30, FontStyle.Regular);

        public void SetCellBarCode(TableCell cell, string barCode, int ID, int jobIsOrder)
        {
            string BC = barCode;
            // When characters 6 and 7 are both '0' and ID is 1–99, they are replaced by ID as two
            // digits: "02400400650001" with ID 5 becomes "02400405650001". Positions are counted
            // before dots are removed.
            if (BC.Length > 7 && BC[6] == '0' && BC[7] == '0' && ID > 0 && ID < 100)
            {
                BC = String.Format("{0}{1:D2}{2}", barCode.Substring(0, 6), ID, barCode.Substring(8));
            }

            // Rimpiazzo i numeri di ordine eliminando i punti                                                                    
            BC = Regex.Replace(BC, @"[.]", "");

            // The barcode font is set even when the text ends up empty.
            cell.Style.Font = _fnBC;

            //mostro il barcode solo per gli effetivi ordini
            if (jobIsOrder == 1 && FPProIni.General.ShowBarCode == "YES")
            {
                cell.Text = BC;
                // The text shown is the Type 0 encoding of BC, which pads to 12 characters and
                // throws if BC, after dot removal, is longer.
                cell.Text = FppUtility.CodificaBC(BC, 0);
            }
            else
            {
                // Non-orders, or a ShowBarCode setting other than exactly "YES", leave the cell
                // empty but keep the font and the layout below.
                cell.Text = "";
            }

            cell.CellStyle.Padding.Top = 2;
            cell.CellStyle.TextAlignHorz = AlignHorzEnum.Center;
            cell.CellStyle.TextAlignVert = AlignVertEnum.Center;
            
            // Without wrapping, the encoded glyph string stays on one line.
            cell.CellStyle.WordWrap = false;
        }
    }
}
