/*
 * Builds one report table for a profile. The constructor loads the visible cells and the table
 * geometry for a page and section from configuration, fills the label and value cells from a
 * RenderProfileStructData through DrawTable, and puts a DXF drawing of the profile into a cell of
 * the first column. The page name and the orientation chosen in the main menu decide whether that
 * drawing is mirrored on either axis or turned by 90 degrees. Row heights are set both before and
 * after filling, and partialHeadHeight comes from the final row count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using C1.C1Preview;
using DorraLor.FpReport.Config;
using DorraLor.Core.FPPro;
using FppTranslator;
using BrareRel;

namespace DorraLor.FpReport.Reports.Drawings {
    /// <summary>
    /// Carries the values one profile table shows; DrawTable reads them by cell title, and the
    /// constructor of RenderProfile also reads dxfFile, ProfileMirroring and
    /// currentRegularLineWidth from it.
    /// </summary>
    public class RenderProfileStructData {
	public int totNumbPieces;
	public double totLength;
	public double totWeight;
	public double totArea;
	public double PesoScarto;
	public string series;
	public string code;
	public string Description;
	public string stock_code;
	public int usage;
	public double length;
	public int currentRegularFontSize;
	public int currentRegularLineWidth;
	public int Singola;
	public double totPerimetro;
	public bool Resoconto;
	public bool Composti;
	public string dxfFile;
	public string ElementTypeDescription;
	public int ProfileMirroring;
	public int NumBarre;
	public FPProTreatmentData externalTreatment;
	public FPProTreatmentData internalTreatment;
	public FPProTreatmentData treatment;

	public string barLenAltCode;

	/// <summary>
	/// Strings start empty and the three treatment objects are created here, so DrawTable can read
	/// stock_code.Length and the treatment fields of an object the caller has only partly filled.
	/// </summary>
	public RenderProfileStructData() {
	    totNumbPieces = 0;
	    totLength = 0;
	    totWeight = 0;
	    totArea = 0;
	    PesoScarto = 0;
	    series = string.Empty;
	    code = string.Empty;
	    Description = string.Empty;
	    stock_code = string.Empty;
	    usage = 0;
	    length = 0;
	    currentRegularFontSize = 0;
	    currentRegularLineWidth = 0;
	    Singola = 0;
	    totPerimetro = 0;
	    Resoconto = false;
	    Composti = false;
	    dxfFile = string.Empty;
	    ElementTypeDescription = string.Empty;
	    ProfileMirroring = 0;
	    NumBarre = 0;
	    externalTreatment = new FPProTreatmentData();
	    internalTreatment = new FPProTreatmentData();
	    treatment = new FPProTreatmentData();
	    barLenAltCode = string.Empty;
	}
    }

    public class RenderProfile : RenderTable {
        /// <summary>
        /// Replaced in the constructor by the cells read from configuration; DrawTable fills one
        /// label and value pair per entry.
        /// </summary>
        private List<CellDetailRP> listVisibleColumns = new List<CellDetailRP>();
        private TableDrawRP tableDrawData;

        public int totalTabHeight;
        public int partialHeadHeight;

        public RenderProfile() {
            ;
        }

        /// <summary>
        /// The configuration must be read first, because the row count, heights, widths and drawing
        /// size used by every later step come from tableDrawData.
        /// </summary>
        public RenderProfile(RenderProfileStructData profData, string page, string section, RenderTable secondTab = null, int secondTabTotH = 0) {
            listVisibleColumns = ConfigRead.ReadCellDataRP(page, section, false);
            tableDrawData = ConfigRead.ReadTabDrawDataRP(page, section);

            // The drawing cell starts at this row and spans three rows. With tabRowCount 5 it
            // starts at row 3, or at row 2 on the RENDEROPTRESULTS page.
            int rowIndex = tableDrawData.tabRowCount - 2;
            if (page == "RENDEROPTRESULTS") {
                rowIndex = tableDrawData.tabRowCount - 3;
            }

            // All flags start false. Other pages, and a list page where none of the three choices
            // is checked, keep an unmirrored and unrotated drawing unless the RENDEROPTRESULTS
            // override below applies.
            bool mirrorProfileByXAxis = false;
            bool mirrorProfileByYAxis = false;
            bool rotateProfile90Deg = false;
            if (page == "RENDEROPTCUTTINGLIST" || page == "RENDERUNOPTCUTTINGLIST" || page == "RENDERMACHININGLIST") {
                // The choices are tested in this order and the first checked one wins; every
                // branch mirrors on the X axis.
                if (RendererCutList.CurrentMainMenuConfig.rdbPuntaBassa.IsChecked.Value) {
                    /* Punta destra in basso */
                    mirrorProfileByXAxis = true;
                    mirrorProfileByYAxis = false;
                    rotateProfile90Deg = false;
                } else if (RendererCutList.CurrentMainMenuConfig.rdbPuntAlta.IsChecked.Value) {
                    /* Punta destra in alto */
                    if (FPProIni.General.JobShowOrientedProfiles) {
                        mirrorProfileByXAxis = true;
                        mirrorProfileByYAxis = false;
                        rotateProfile90Deg = true;
                    } else {
                        mirrorProfileByXAxis = true;
                        mirrorProfileByYAxis = false;
                        rotateProfile90Deg = false;
                    }
                } else if (RendererCutList.CurrentMainMenuConfig.rdbFresatrice.IsChecked.Value) {
                    /* Fresatrice (Sinistra in alto) */
                    if (profData.ProfileMirroring == 1) {
                        mirrorProfileByXAxis = true;
                        mirrorProfileByYAxis = true;
                        rotateProfile90Deg = true;
                    } else {
                        mirrorProfileByXAxis = true;
                        mirrorProfileByYAxis = false;
                        rotateProfile90Deg = true;
                    }
                }
            }

            // Fixed heights before filling, so every configured row has the same height while
            // DrawTable writes into it.
            for (int i = 0; i < tableDrawData.tabRowCount; i++) {
                Rows[i].Height = tableDrawData.tabRowHeight;
            }

            // The image cell keeps the drawing's aspect ratio, centred both ways, with no
            // stretching, tiling or best fit.
            Cols[0].Width = tableDrawData.tabFstColWidth;
            Cells[rowIndex, 0].SpanRows = 3;
            Cells[rowIndex, 0].CellStyle.ImageAlign.KeepAspectRatio = true;
            Cells[rowIndex, 0].CellStyle.ImageAlign.StretchHorz = false;
            Cells[rowIndex, 0].CellStyle.ImageAlign.StretchVert = false;
            Cells[rowIndex, 0].CellStyle.ImageAlign.TileVert = false;
            Cells[rowIndex, 0].CellStyle.ImageAlign.TileHorz = false;
            Cells[rowIndex, 0].CellStyle.ImageAlign.BestFit = false;
            Cells[rowIndex, 0].CellStyle.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
            Cells[rowIndex, 0].CellStyle.ImageAlign.AlignVert = ImageAlignVertEnum.Center;

            // Overwrites the caller's font size with the configured one. The object is changed in
            // place, so the caller sees the new value too.
            profData.currentRegularFontSize = tableDrawData.tabFontSize;
            this.DrawTable(profData);

            // questo in pratica imposta di nuovo l'altezza della riga in modo da correggere ogni errore dato dalla formattazione (es.: da stringhe multi linea)
            int rCount = Rows.Count;
            // Loops over the current Rows.Count rather than tabRowCount, so each row present after
            // filling gets the configured height again.
            for (int i = 0; i < rCount; i++) {
                Rows[i].Height = tableDrawData.tabRowHeight;
            }

            // Fixed row height times row count, so 6 rows of height 40 give 240.
            partialHeadHeight = tableDrawData.tabRowHeight * Rows.Count;

            // Scales the line width by ten for the DXF pen; a width of 2 gives 20, and the default
            // 0 gives 0.
            int penWidth = profData.currentRegularLineWidth * 10;
            // The results page always uses an X-axis mirror only, whatever the flags above were
            // set to.
            if (page == "RENDEROPTRESULTS") {
                mirrorProfileByXAxis = true;
                mirrorProfileByYAxis = false;
                rotateProfile90Deg = false;
            }

            RenderGraphics rgImage = new RenderGraphics();
            DxfDocument dxf = new DxfDocument();
            // The profile is drawn at the origin of the graphics, in an area of the configured DXF
            // cell size, from the file named by dxfFile under the configured DXF folder.
            dxf.DrawDXFProfileDirectly(rgImage.Graphics, 0, 0, tableDrawData.cellDrawDxfWidth, tableDrawData.cellDrawDxfHeight, Path.Combine(FPProIni.System.DxfPath, profData.dxfFile), mirrorProfileByXAxis, mirrorProfileByYAxis, rotateProfile90Deg, 0.0, penWidth);
            Cells[rowIndex, 0].RenderObject = rgImage;

            // The border setting applies to all borders of the table's style.
            if (tableDrawData.tabShowBorder) {
                this.Style.Borders.All = LineDef.Default;
            } else {
                this.Style.Borders.All = LineDef.Empty;
            }
        }

        /// <summary>
        /// Writes each configured cell: an optional translated bold label, then a value chosen by
        /// the cell's title. Columns and spans are set here, so a cell with an unknown title still
        /// gets its label, span and width but no value.
        /// </summary>
        private void DrawTable(RenderProfileStructData profData) {
            foreach (CellDetailRP visCol in listVisibleColumns) {
                int currentCol = visCol.col;
                if (!visCol.hideLabel) {
                    string labelText = FppTranslatorMsg.GetValue(visCol.title, "");
                    // Ensures the label ends with a colon, without adding a second one when the
                    // translation already has it.
                    if (!labelText.Contains(":")) {
                        labelText += ":";
                    }
                    FppUtility.RepStyle.SetBoldCellStyle(Cells[visCol.row, visCol.col], labelText, false, visCol.alignHorz, profData.currentRegularFontSize, visCol.isBackColoGrey);
                    // The value goes in the column right after the label and spans spanCol
                    // columns.
                    currentCol = visCol.col + 1;
                    Cells[visCol.row, currentCol].SpanCols = visCol.spanCol;
                } else {
                    // With no label the value starts in the label's column and spans one more. It
                    // covers the same width as label plus value would, so 2 becomes a span of 3.
                    Cells[visCol.row, currentCol].SpanCols = visCol.spanCol + 1;
                }
                // Only the value column's width is set; the label column keeps whatever width it
                // already has.
                Cols[currentCol].Width = visCol.colWidth;

                switch (visCol.title) {
                    case "AREA_TOTALE":
                        // When Singola is not zero, the totals are shown divided by it; for
                        // example totArea 12 and Singola 3 show 4. With zero, the undivided total
                        // is shown.
                        if (profData.Singola != 0) {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], MeasurementUnits.FormatArea(profData.totArea / profData.Singola, true, 1, 1), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        } else {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], MeasurementUnits.FormatArea(profData.totArea, true, 1, 1), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        }
                        break;
                    case "CODICE":
                        FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.code, false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        break;
                    case "DESCRIZIONE":
                        FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.Description, false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        break;
                    case "ID_BARRE":
                        // Shows a count times the bar length, with the alternative code in
                        // parentheses when there is one. NumBarre is used when positive, otherwise
                        // totNumbPieces. The font is two points larger than the rest.
                        if (profData.NumBarre > 0) {
                            if (string.IsNullOrEmpty(profData.barLenAltCode)) {                               
                                FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.NumBarre + " x " + MeasurementUnits.FormatDistance(profData.length, true, false, 1, 3), false, visCol.isBackColoGrey, profData.currentRegularFontSize + 2, visCol.alignHorz, AlignVertEnum.Center);
                            } else {
                                FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.NumBarre + " x " + MeasurementUnits.FormatDistance(profData.length, true, false, 1, 3) + " (" + profData.barLenAltCode + ")", false, visCol.isBackColoGrey, profData.currentRegularFontSize + 2, visCol.alignHorz, AlignVertEnum.Center);
                            }
                        } else {
                            if (string.IsNullOrEmpty(profData.barLenAltCode)) {                                
                                FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.totNumbPieces + " x " + MeasurementUnits.FormatDistance(profData.length, true, false, 1, 3), false, visCol.isBackColoGrey, profData.currentRegularFontSize + 2, visCol.alignHorz, AlignVertEnum.Center);
                            } else {
                                FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.totNumbPieces + " x " + MeasurementUnits.FormatDistance(profData.length, true, false, 1, 3) + " (" + profData.barLenAltCode + ")", false, visCol.isBackColoGrey, profData.currentRegularFontSize + 2, visCol.alignHorz, AlignVertEnum.Center);
                            }
                        }
                        break;
                    case "ID_CODICE_MAGAZZINO":
                        // Stock codes longer than 15 characters are shown two points smaller so
                        // they fit the cell.
                        if (profData.stock_code.Length > 15) {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.stock_code, false, visCol.isBackColoGrey, profData.currentRegularFontSize - 2, visCol.alignHorz, AlignVertEnum.Center);
                        } else {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.stock_code, false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        }
                        break;
                    case "LUNGH_BARRA":
                        // The bar length is shown as the raw number, without the unit formatting
                        // the other length fields use.
                        FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.length.ToString(), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        break;
                    case "PERIMETRO_2":
                        string total = string.Empty;
                        if (profData.Singola != 0) {
                            total = MeasurementUnits.FormatDistance(profData.totPerimetro / profData.Singola, false, true, 1, -1);
                        } else {
                            total = MeasurementUnits.FormatDistance(profData.totPerimetro, false, true, 1, -1);
                        }
                        FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], total, false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        break;
                    case "LUNGHEZZA_TOTALE":
                        if (profData.Singola != 0) {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], MeasurementUnits.FormatDistance(profData.totLength / profData.Singola, false, true, 1, -1, false, true), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        } else {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], MeasurementUnits.FormatDistance(profData.totLength, false, true, 1, -1, false, true), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        }
                        break;
                    case "NUMERO_BARRE_2":
                        FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.NumBarre.ToString(), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        break;
                    case "NUMERO_PEZZI":
                        // Integer division: 7 pieces with Singola 2 show 3.
                        if (profData.Singola != 0) {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], (profData.totNumbPieces / profData.Singola).ToString(), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        } else {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.totNumbPieces.ToString(), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        }
                        break;
                    case "PESO_TOTALE_2":
                        if (profData.Singola != 0) {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], MeasurementUnits.FormatMass(profData.totWeight / profData.Singola, true, 1, 1), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        } else {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], MeasurementUnits.FormatMass(profData.totWeight, true, 1, 1), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        }
                        break;
                    case "SCARTO":
                        FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], MeasurementUnits.FormatMass(profData.PesoScarto, true, 1, 1), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        break;
                    case "SERIE":
                        string txt = profData.series;
                        // Without a label, the series is set apart by parentheses, so "A" shows as
                        // "(A)".
                        if (visCol.hideLabel) {
                            txt = "(" + txt + ")";

                        }
                        FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], txt, false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        break;
                    case "TRATTAMENTO":
                        // Only name and color are compared. When they match, the external
                        // treatment is shown once with its description; otherwise external and
                        // internal are both shown, joined by a slash.
                        if (profData.externalTreatment.name + " " + profData.externalTreatment.color == profData.internalTreatment.name + " " + profData.internalTreatment.color) {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], profData.externalTreatment.name + " " + profData.externalTreatment.color + " " + profData.externalTreatment.description,
                                false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        } else {
                            FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol],
                                profData.externalTreatment.name + " " + profData.externalTreatment.color + " " + profData.externalTreatment.description + "/" + profData.internalTreatment.name + " " + profData.internalTreatment.color + " " + profData.internalTreatment.description,
                                false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        }
                        break;
                    case "UTILIZZO":
                        // The usage number is passed as text to the translator, which returns the
                        // label shown.
                        FppUtility.RepStyle.SetCellStyle(Cells[visCol.row, currentCol], FppTranslatorMsg.ProfileUseLabels(profData.usage.ToString()), false, visCol.isBackColoGrey, profData.currentRegularFontSize, visCol.alignHorz, AlignVertEnum.Center);
                        break;
                }
            }
        }
    }
}
