/*
 * Builds a printable manufacturing list for one job item as a C1 RenderTable. The list has a
 * header with a drawing and item data, then profile, glass, panel and fitting sections, with
 * optional machining rows under each profile. The constructor reads the filtered XML into two
 * tuple lists, reads the page options and sets up a five-row skeleton. It then calls the section
 * builders and fills the header last, using sizes, modules and opening codes gathered from the
 * same XML. Every section inserts its rows just before the table's last row, so sections appear in
 * call order: profiles, glass, panels, then fittings. Profiles, glass and panels are selected by
 * matching piece classic_ids against the job item's lists, fittings by brand, series and code, and
 * the section methods record series, treatments and colours back onto the shared job item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.C1Preview;

using BrareRel;
using DorraLor.Core.FPPro;

using FppTranslator;
using System.IO;

using System.Drawing;
using DorraLor.FpReport.Wpf.CC;


using System.Xml.Linq;
using System.Windows.Controls;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.Config;

using System.Globalization;
using System.Windows.Forms;

using System.ComponentModel;

using System.Drawing.Drawing2D;
namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// All content is built by the parameterized constructor, so a different list needs a new
    /// instance; the parameterless constructor adds no sections.
    /// </summary>
    public class RenderManufacturingListModule : RenderTable
    {
        // Constants

        private const int TOT_COLS = 12;
        // Private
        private MainMenuExp _mainMenuExp;
        /// <summary>
        /// Job item being listed. Its LST, LSA, FIT, GLS, PAN and MAC lists feed the sections, and
        /// the section methods also add series, treatments and colours to it.
        /// </summary>
        private JobItemInfo _jobItemInfo;
        /// <summary>
        /// Font size from the RENDERMANUFACTURINGLIST page options, passed to every styled cell in
        /// the report.
        /// </summary>
        private int _currentRegularFontSize;
        /// <summary>
        /// Line width from the same page options, used when the DXF drawing is drawn in the header.
        /// </summary>
        private int _currentRegularLineWidth;
        /// <summary>
        /// Body height of the page template: the first-page height when RendererCutList is on page
        /// 0, the default-page height otherwise; handed by ref to RenderMacInfo.
        /// </summary>
        private int defaultTempHeight;

        /// <summary>
        /// Row index of the first profile class title row; 0 means none added yet, which works
        /// because the skeleton rows put that title at index 4 or later.
        /// </summary>
        private int _indexFirstProfAdded;
        /// <summary>
        /// Starts with a single 0 added in the constructor and is passed to RenderMacInfo with each
        /// machining row.
        /// </summary>
        private List<int> lstCellsPgHeaderRowIndex = new List<int>(); 
        /// <summary>
        /// Static, so all instances share it: each profile match overwrites it, and
        /// FindProfByCodeAndDescr compares against whichever profile was built last in any
        /// instance.
        /// </summary>
        private static ProfileManLstview _currentProf;
        /// <summary>
        /// Row cursor for the fittings section; AddFittings moves it down through each group's
        /// title, header and data rows.
        /// </summary>
        private int _currentFitInd;

        //SPLIT VARIABLES
        private int totPgs = 1;

        /// <summary>
        /// Translated title read in the constructor from the DISTINTA_DI_FABR key; public so it can
        /// be read after construction.
        /// </summary>
        public String TitleMessage = string.Empty;

        // LIST
        List<Tuple<XElement, string, string, string, string,string>> PiecesLit = new List<Tuple<XElement, string, string, string, string,string>>();
        /// <summary>
        /// One tuple per fitting element: the element, an empty string, then brand, series and
        /// code; AddFittings matches the last three against the job's fitting list.
        /// </summary>
        List<Tuple<XElement, string, string, string, string>> FittingLit = new List<Tuple<XElement, string, string, string, string>>();
        // Public

        public RenderManufacturingListModule()
            : base()
        {
            // Do Nothing
        }


        /// <summary>
        /// Order matters here: the XML is read into the tuple lists first, the fields used by the
        /// section methods are set next, the sections are built, and only then is the header put
        /// into row 2 with the dimensions and modules found in the openings.
        /// </summary>
        public RenderManufacturingListModule(C1PrintDocument doc, JobItemInfo jobItemInfo, MainMenuExp mainMenuExp,XElement FilterElmetsToPrints)
            : base(3, TOT_COLS)
        {
            // Piece tuples hold the element, two empty strings, classic_id (Item4), compressed_id
            // (Item5) and a parent id (Item6, empty for plain pieces). Item4 is the key that every
            // profile, glass and panel match uses. ElementAt(0) throws when a piece has no
            // classic_id or compressed_id descendant.
            foreach (var profiles in FilterElmetsToPrints.Descendants("piece"))
            {
                string classformat = "";
                string classic_id = profiles.Descendants("classic_id").ElementAt(0).Value.ToString();
                string compressed_id = profiles.Descendants("compressed_id").ElementAt(0).Value.ToString();
                   Tuple<XElement, string, string, string, string, string> genericPiece = new Tuple<XElement, string, string, string, string, string>(profiles, "",classformat,classic_id,compressed_id, "");
                   PiecesLit.Add(genericPiece);
            }
            // Each subpiece adds two tuples: its own, with the parent's first classic_id as Item6,
            // and one for the parent element. A parent with three subpieces is therefore added
            // three times; the break in the profile loops keeps that from printing a profile more
            // than once.
            foreach (var subpiece in FilterElmetsToPrints.Descendants("subpiece"))
            {
                var classformat = "";
                
                var classic_id = subpiece.Descendants("classic_id").ElementAt(0).Value.ToString();
                var compressed_id = subpiece.Descendants("compressed_id").ElementAt(0).Value.ToString();
                var parentid = subpiece.Parent.Descendants("classic_id").ElementAt(0).Value.ToString();
                Tuple<XElement, string, string, string, string, string> genericPiece = new Tuple<XElement, string, string, string, string, string>(subpiece, "", classformat, classic_id,compressed_id,parentid);
                PiecesLit.Add(genericPiece);
                classformat = "";

                // The second tuple's ids are read from the parent, so it carries the parent's
                // first classic_id both as Item4 and as Item6.
                classic_id = subpiece.Parent.Descendants("classic_id").ElementAt(0).Value.ToString();
                compressed_id = subpiece.Parent.Descendants("compressed_id").ElementAt(0).Value.ToString();
                parentid = subpiece.Parent.Descendants("classic_id").ElementAt(0).Value.ToString();
                Tuple<XElement, string, string, string, string,string> subhandle = new Tuple<XElement, string, string, string, string,string>(subpiece.Parent, "", classformat, classic_id, compressed_id, parentid);
                PiecesLit.Add(subhandle);
            }

            // Fittings are read in document order, and AddFittings later walks them in that same
            // order.
            foreach (var fittings in FilterElmetsToPrints.Descendants("fitting"))
            {
               
                string brand = fittings.Descendants("brand").ElementAt(0).Value.ToString();
                string series = fittings.Descendants("series").ElementAt(0).Value.ToString();
                string code = fittings.Descendants("code").ElementAt(0).Value.ToString();

                Tuple<XElement, string, string, string, string> genericFitting = new Tuple<XElement, string, string, string, string>(fittings, "", brand, series, code);
                FittingLit.Add(genericFitting);

            }
          
            // These fields are read by the section methods called below, so they must be assigned
            // before those calls.
            _mainMenuExp = mainMenuExp;
            _jobItemInfo = jobItemInfo;
            // Read page draw options
            DrawPageOptions config = ConfigRead.ReadPageDrawOpt("RENDERMANUFACTURINGLIST", "PAGEOPTIONS");
            _currentRegularFontSize = config.pageFontSize;
            _currentRegularLineWidth = config.pageLineDrawWidth;
            lstCellsPgHeaderRowIndex.Add(0);
            //set default temp height
            if (RendererCutList.CurrentRepPageNumber == 0)
            {
                defaultTempHeight = Template.Default(doc).BodyHeightFirstPage;
            }
            else
            {
                defaultTempHeight = Template.Default(doc).BodyHeightDefaultPage;
            }
            TitleMessage = FppTranslatorMsg.GetValue("DISTINTA_DI_FABR", "");
            // Inserting at 0 pushes the three base rows down to 1-3, so row 0 becomes a 5-high
            // spacer and row 2 is the row that later holds the page header.
            this.Rows.Insert(0);
            this.Rows[0].Height = 5;
            this.Cells[2, 0].SpanCols = TOT_COLS;

            // Inserting at 3 adds a 2-high row 3 and pushes the old last row to index 4. That
            // trailing row stays last, because every section inserts its rows at Rows.Count - 1,
            // just before it.
            this.Rows.Insert(3);
            this.Rows[3].Height = 2;
            this.Cells[3, 0].SpanCols = TOT_COLS;

            this.Cells[1, 0].SpanCols = TOT_COLS;

            // Fitting groups span five columns starting at column 0 or 7, so their widths come
            // from these: columns 0-4 add up to 20+60+20+15+25 = 140, and columns 7-10 add up to
            // 140 before column 11.
            this.Cols[0].Width = 20;
            this.Cols[1].Width = 60;
            this.Cols[2].Width = 20;
            this.Cols[3].Width = 15;
            this.Cols[4].Width = 25;
            this.Cols[5].Width = 15;
            this.Cols[6].Width = 10;
            this.Cols[7].Width = 35;
            this.Cols[8].Width = 35;
            this.Cols[9].Width = 35;
            this.Cols[10].Width = 35;
            // Title bottom border
            this.Cells[3, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;

            // Defaults for the header: the job item's own size and quantity, with MdlList as a
            // single space meaning no module found yet. TablePageHeader tests for exactly that
            // space to choose the DXF drawing.
            double L = _jobItemInfo.length;
            double H = _jobItemInfo.height;
            String MdlList = " ";
            // Qta is the quantity printed in each section row, and qty is the one shown in the
            // header. They differ only when the single-unit option forces Qta to 1.
            int Qta = _jobItemInfo.quantity;
            int qty = _jobItemInfo.quantity;
            // fp_module and fp_multiply are read only when a group_h element is present; otherwise
            // the header and sections keep the job item's own quantity.
            if (FilterElmetsToPrints.Descendants("group_h").Count() > 0)
            {
                if (FilterElmetsToPrints.Descendants("fp_module").Count() > 0)
                {
                    // Prefers a direct fp_module child of the root and falls back to the first
                    // fp_module at any depth.
                    MdlList = (FilterElmetsToPrints.Element("fp_module") ?? FilterElmetsToPrints.Descendants("fp_module").ElementAt(0)).Value.ToString();
                }
                if (FilterElmetsToPrints.Descendants("fp_multiply").Count() > 0)
                {
                    // Convert.ToInt16 throws on text that is not a whole number or lies outside
                    // -32768..32767, which aborts the constructor.
                    qty = Convert.ToInt16(FilterElmetsToPrints.Descendants("fp_multiply").ElementAt(0).Value.ToString());
                    Qta = Convert.ToInt16(FilterElmetsToPrints.Descendants("fp_multiply").ElementAt(0).Value.ToString());
                    // IsChecked is a nullable bool, and comparing it with true treats null as
                    // unchecked. When checked, rows list one unit while the header still shows the
                    // multiply.
                    if (_mainMenuExp.rdbSingolo.IsChecked == true)
                    {
                        Qta = 1;
                    }
                }
            }
            
            //Profiles Section
            this.AddProfSectionMac(PiecesLit, Qta);
            //Fittings Section
            this.AddFittings(FittingLit, Qta);


            // Opening codes collected below and passed to the header, which hands them to
            // SaveJobItemComponent for the drawing.
            List<int> OpeningClassicList = new List<int>();

            int sectionItemQty = 0;
            
            // DescendantsAndSelf includes the root when it is itself an opening element, so a
            // single filtered opening is handled the same way as a set of them.
            if (FilterElmetsToPrints.DescendantsAndSelf("opening").Count() > 0)
            { 
                foreach (XElement openings in FilterElmetsToPrints.DescendantsAndSelf("opening"))
                {
                    string tmpModule = string.Empty;
                    // Three sources of op_type are tried in turn: the parent of the root's first
                    // direct opening child, the current opening, and the root. A missing element
                    // or attribute throws, and the empty catch skips that source.
                    try
                    {
                        tmpModule = FilterElmetsToPrints.Element("opening").Parent.Attribute("op_type").Value.ToString();
                        // Contains is a substring test, so a name already inside a longer one is
                        // not added again; with " AB - " present, a module named "A" is skipped.
                        if (!MdlList.Contains(tmpModule))
                            MdlList = MdlList + tmpModule + " - ";
                    
                    }
                    catch (Exception ex)
                    {
                      
                    }
                    try
                    {
                        tmpModule = openings.Attribute("op_type").Value.ToString();
                        if (!MdlList.Contains(tmpModule))
                            MdlList = MdlList + tmpModule + " - ";
                    }
                    catch (Exception ex)
                    {

                    }
                    try 
                    {
                        tmpModule = FilterElmetsToPrints.Attribute("op_type").Value.ToString();
                        if (!MdlList.Contains(tmpModule))
                            MdlList = MdlList + tmpModule + " - ";
                    }
                    catch (Exception ex)
                    {

                    }
                    // Width and height come from the first opening_w and opening_h anywhere under
                    // the root, so every pass reads the same values. Both are parsed with the
                    // invariant culture, so "1200.5" gives 1200.5 whatever the locale; an
                    // opening_w without an opening_h throws.
                    if (FilterElmetsToPrints.Descendants("opening_w").Count() > 0)
                    {
                        L = Double.Parse(FilterElmetsToPrints.Descendants("opening_w").ElementAt(0).Value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        H = Double.Parse(FilterElmetsToPrints.Descendants("opening_h").ElementAt(0).Value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }

                    if (openings.DescendantsAndSelf("code").Count() > 0)
                    {
                        // Only the first code at or under the opening is used, parsed as Int16
                        // with the same range limit as fp_multiply.
                        OpeningClassicList.Add(Convert.ToInt16(openings.DescendantsAndSelf("code").ElementAt(0).Value));
                    }

                    sectionItemQty++;
                    
                }
                // Removes the trailing " - " (3 characters) left by the last append. For example,
                // " A - B - " becomes " A - B". The > 3 test skips the untouched " " value, and a
                // module name from fp_module with nothing appended is left whole.
                if(MdlList.Count()>3 && MdlList.EndsWith(" - "))
                {
                    int count = MdlList.Count();
                    MdlList = MdlList.Remove(count - 3);
                }
            }
            // The header and SaveJobItemComponent take the codes as an array.
            int[] intarry = OpeningClassicList.ToArray();
            // The header is built last, so anything AddProfSectionMac and AddFittings added to
            // _jobItemInfo is in place before the header's GetFiltered calls run.
            this.Cells[2, 0].RenderObject = this.TablePageHeader(L, H, MdlList, qty, intarry);
                    
        }
    
        // Private
        private RenderArea TablePageHeader(double L, double H, String ModuleList, int Qta, int[] Nodecode)
        {
            // Returns an area holding the item drawing with a 10-row by 8-column table to its
            // right. Row 0 has item, type, size and area, and rows 1-7 pair a bold label in column
            // 1 with a value in column 2.
            RenderArea headerArea = new RenderArea();
            RenderTable headerTable = new RenderTable(10, 8);
            // Column 0 is zero wide and its cell spans nine rows, so the labels start in column 1
            // at the left edge.
            headerTable.Cols[0].Width = 0 ;
            headerTable.Cols[1].Width = 20;
            headerTable.Cols[7].Width = 30;
            for (int iCol = 2; iCol < 8; iCol++)
            {
                    headerTable.Cols[iCol].Width = 23;
            }

            // Rows 1-8 get a fixed height of 3.7; rows 0 and 9 keep the table's default.
            for (int iRow = 1; iRow < 9; iRow++)
            {
                headerTable.Rows[iRow].Height = 3.7;

            }
            headerTable.Cells[0, 0].SpanRows = 9;
            for (int iRow = 1; iRow < 9; iRow++)
            {
                // Value cells in columns 2 and 3 each get a six-column span, so a value can run
                // across the rest of the row.
                headerTable.Cells[iRow, 2].SpanCols = 6;
                headerTable.Cells[iRow, 3].SpanCols = 6;
            }

            // Image
            RenderGraphics iMg = new RenderGraphics();
            // The file name is "_" plus the item number padded to three digits plus ".PRN", so
            // item 7 gives "_007.PRN" in the job's DXF folder.
            string fileName = Path.Combine(CurrentJob.FullDxfPath, "_" + String.Format("{0:D3}{1}", _jobItemInfo.item, ".PRN"));
            string sLayerList = "_MODEL,_PRM";
            // A module list of exactly one space means no fp_module or op_type was found; then the
            // whole item is drawn from the DXF file on the _MODEL and _PRM layers. Otherwise a
            // path built from the filtered pieces is drawn.
            if (ModuleList == " ")
            {
                DxfDocument dxfDoc = new DxfDocument();
                // The line width passed is _currentRegularLineWidth / 5 in integer arithmetic, so
                // a configured width of 12 gives 2 and anything below 5 gives 0.
                dxfDoc.DrawDXFProfileDirectly(iMg.Graphics, 0, 0, 10, 10, fileName, false, false, false, 0, sLayerList, 0.4, false, _currentRegularLineWidth / 5, false);
            }
            else
            {
                List<FPProItemData> treatLstManPack = new List<FPProItemData>() { };

                // One FPProItemData per piece tuple, carrying only its compressed_id as barCode;
                // parent tuples repeated for subpieces appear once per subpiece here too.
                foreach (var item in PiecesLit )
                {
                    FPProItemData treatItemManPack = new FPProItemData();
                    treatItemManPack.barCode = item.Item5;
                    treatLstManPack.Add(treatItemManPack);
                }
                //call FPProJidReader method
               
                System.Drawing.Pen linePen = new System.Drawing.Pen(Color.Black, 0.01F);
                // The image is 40 x 40 and its graphics are measured in pixels, so the returned
                // path is drawn in pixel coordinates inside that box.
                iMg.Width = 40;
                iMg.Height = 40;
                iMg.Graphics.PageUnit = GraphicsUnit.Pixel;
                iMg.GraphicsSizeEqualToObjectSize = true;
                iMg.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // SaveJobItemComponent receives the job name, item number, piece list and opening
                // codes, and the path it returns is stroked with the thin black pen.
                iMg.Graphics.DrawPath(linePen, FPProJidReader.SaveJobItemComponent(CurrentJob.JobName, _jobItemInfo.item, treatLstManPack, Nodecode));
            
                // High-quality pixel offset is used only while the path is drawn, then set back to
                // high speed.
                iMg.Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            }
            // The image is added first, because the header table positions itself from the
            // previous sibling.
            headerArea.Children.Add(iMg);
            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 1], FppTranslatorMsg.GetValue("VOCE_2", "") + " " + _jobItemInfo.item.ToString(), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("TIPO", "") + " " + _jobItemInfo.label, true, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 3], FppTranslatorMsg.GetValue("MISURE", "") + " " + string.Format("{0}x{1}", MeasurementUnits.FormatDistance(L, true, false, -1, -1, false, false), MeasurementUnits.FormatDistance(H, true, false, -1, -1, false, false)), true, _currentRegularFontSize);
            // Size and area use L and H, which openings may have replaced with opening_w and
            // opening_h; the area is L * H, so 1200 by 1500 passes 1800000 to FormatArea.
            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 4], string.Format("{0} {1}", FppTranslatorMsg.GetValue("AREA", ""), MeasurementUnits.FormatArea(L * H, true, 2, 3)), true, AlignHorzEnum.Right, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[1, 1], FppTranslatorMsg.GetValue("MODULI", ""), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[1, 2], ModuleList, true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[2, 1], FppTranslatorMsg.GetValue("Quantita_ABR",":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[2, 2], Qta.ToString(), true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[3, 1], FppTranslatorMsg.GetValue("SERIE", ""), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[3, 2], _jobItemInfo.GetFilteredProfileSeries('/'), true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[4, 1], FppTranslatorMsg.GetValue("TRATTAMENTO", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[4, 2], _jobItemInfo.externalTreatment + " " + _jobItemInfo.internalTreatment, true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[5, 1], FppTranslatorMsg.GetValue("ACCESSORIO", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[5, 2], _jobItemInfo.GetFilteredFittingsSeries(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[6, 1], FppTranslatorMsg.GetValue("VETRO_2", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[6, 2], _jobItemInfo.GetFilteredGlassesCodeTreat(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[7, 1], FppTranslatorMsg.GetValue("PANNELLO_2", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[7, 2], _jobItemInfo.GetFilteredPanelsCode(), true, false, _currentRegularFontSize);



            // The area cell spans two columns and is right-aligned by the call above.
            headerTable.Cells[0, 4].SpanCols = 2;
            headerArea.Children.Add(headerTable);
            // X "prev.right" places the table right after the image, and the Y expression
            // evaluates to zero.
            headerTable.X = "prev.right";
            headerTable.Y = "prev.height-prev.height";

            return headerArea;
        }
   
        // Profile Section
        private void AddProfSectionMac(List<Tuple<XElement, string, string, string, string,string>> PiecesLit, int Qta)
        {
            // Profiles are handled in two steps. Entries from LSTList and then LSAList are matched
            // to pieces and collected, and are then printed grouped by class, each group with its
            // own title and column-header rows.
            bool setBackColor = false;
            List<ProfileManLstview> filterprofList = new List<ProfileManLstview>();
            
            // A job profile is kept only when some piece tuple's classic_id (Item4) equals its id.
            for (int i = 0; i < _jobItemInfo.LSTList.Count; i++)
            {
                FPProItemData Lst = _jobItemInfo.LSTList[i];  // JobItemInfo
                // The Values index for each angle comes from _mainMenuExp and depends on
                // ProfileMirroring, so a mirrored profile reads its angles from other slots.
                double angSx = Lst.Values[_mainMenuExp.GetValuesIdx_AngoloSx(MainMenuExp.ValuesIdxType.MachiningsList, Lst.ProfileMirroring)]; // Left [0,1] 
                double angDx = Lst.Values[_mainMenuExp.GetValuesIdx_AngoloDx(MainMenuExp.ValuesIdxType.MachiningsList, Lst.ProfileMirroring)]; // Right [2,3]
                //Round angle to the 2nd decimal
                angSx = Math.Round(angSx, 2);
                // Both angles are rounded to two decimals, so 44.996 gives 45.
                angDx = Math.Round(angDx, 2);
                foreach (var piece in PiecesLit)
                {
                    // Only the first matching tuple counts, because of the break below, so a
                    // parent listed once per subpiece still yields one profile row.
                    if (piece.Item4 == Lst.id)
                    {
                        _currentProf = new ProfileManLstview(Lst.ElementTypeDescription, Lst.code, Lst.length, Lst.multiply, Lst.classe, angSx, angDx, Lst.id, Lst.item, Lst.barCode);
                        //list aggiunta per visualizzare le classi prolilo
                        filterprofList.Add(_currentProf);
                        // For each match, the series and every non-blank trimmed treatment name
                        // are recorded on _jobItemInfo.
                        _jobItemInfo.AddProfileSerie(Lst.series);
                        if (!string.IsNullOrEmpty(Lst.externalTreatment.name.Trim()))
                        {
                            _jobItemInfo.AddProfileTreatment(Lst.externalTreatment.name.Trim());
                        }
                        if (!string.IsNullOrEmpty(Lst.internalTreatment.name.Trim()))
                        {
                            _jobItemInfo.AddProfileTreatment(Lst.internalTreatment.name.Trim());
                        }
                        break;
                    }
                }
            }

            // LSAList entries go through the same matching and recording, and their profiles
            // follow the LSTList ones in filterprofList.
            for (int iSA = 0; iSA < _jobItemInfo.LSAList.Count; iSA++)
            {
                FPProItemData lsa = _jobItemInfo.LSAList[iSA];  // JobItemInfo
                double angSx = lsa.Values[_mainMenuExp.GetValuesIdx_AngoloSx(MainMenuExp.ValuesIdxType.MachiningsList, lsa.ProfileMirroring)]; // Left [0,1] 
                double angDx = lsa.Values[_mainMenuExp.GetValuesIdx_AngoloDx(MainMenuExp.ValuesIdxType.MachiningsList, lsa.ProfileMirroring)]; // Right [2,3]
                //Round angle to the 2nd decimal
                angSx = Math.Round(angSx, 2);
                angDx = Math.Round(angDx, 2);
                foreach (var piece in PiecesLit)
                {
                    if (piece.Item4 == lsa.id)
                    {
                        _currentProf = new ProfileManLstview(lsa.ElementTypeDescription, lsa.code, lsa.length, lsa.multiply, lsa.classe, angSx, angDx, lsa.id, lsa.item, lsa.barCode);
                        filterprofList.Add(_currentProf);
                        _jobItemInfo.AddProfileSerie(lsa.series);
                        if (!string.IsNullOrEmpty(lsa.externalTreatment.name.Trim()))
                        {
                            _jobItemInfo.AddProfileTreatment(lsa.externalTreatment.name.Trim());
                        }
                        if (!string.IsNullOrEmpty(lsa.internalTreatment.name.Trim()))
                        {
                            _jobItemInfo.AddProfileTreatment(lsa.internalTreatment.name.Trim());
                        }
                        break;
                    }
                }
            }

            // GroupBy keeps groups in order of first appearance and items in their original order,
            // so class groups follow the LSTList-then-LSAList order.
            var lstListto = filterprofList.GroupBy(lst => new { ClassType = lst.ClassType });
            foreach (var groups in lstListto)
            {
                // gf counts the items in the current group; 0 marks the first, which triggers the
                // class title and column-header rows.
                int gf = 0;
                foreach (ProfileManLstview item in groups)
                {
                    if (gf == 0)
                    {
                        // Inserting at Rows.Count - 1 keeps the trailing row last, and the new row
                        // is then at Rows.Count - 2.
                        this.Rows.Insert(this.Rows.Count - 1);
                        this.Rows[this.Rows.Count - 2].Height = 3.5;
                        if (this._indexFirstProfAdded == 0)
                        {
                            //Store index of first prof row added
                            this._indexFirstProfAdded = this.Rows.Count - 2;
                        }
                        this.Cells[this.Rows.Count - 2, 0].SpanCols = TOT_COLS;
                        this.Cells[this.Rows.Count - 2, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
                        // The title joins the translated PROFILI text, the upper-cased CLASSE text
                        // and the class of the group's first item.
                        FppUtility.RepStyle.SetBoldCellStyle(this.Cells[this.Rows.Count - 2, 0], FppTranslatorMsg.GetValue("PROFILI", "") + "-" + FppTranslatorMsg.GetValue("CLASSE", "").ToUpper() + ":" + groups.ElementAt(gf).ClassType, false, _currentRegularFontSize);
                        this.Cells[this.Rows.Count - 2, 0].CellStyle.Borders.Top = new LineDef("4pix", Color.White);

                        this.Rows.Insert(this.Rows.Count - 1);
                        this.Rows[this.Rows.Count - 2].Height = 3.5;
                        this.Cells[this.Rows.Count - 2, 0].SpanCols = TOT_COLS;
                        // Column widths 15, 15, 5, 8, 10, 4, 15 and 10 must stay equal to those in
                        // AddProfMac so the headings line up with the data rows.
                        RenderTable headerTable = new RenderTable(1, 8);
                        headerTable.Rows[0].Height = 3.5;
                        headerTable.Cols[0].Width = 15;
                        headerTable.Cols[1].Width = 15;
                        headerTable.Cols[2].Width = 5;
                        headerTable.Cols[3].Width = 8;
                        headerTable.Cols[4].Width = 10;
                        headerTable.Cols[5].Width = 4;
                        headerTable.Cols[6].Width = 15;
                        headerTable.Cols[7].Width = 10;

                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 0], FppTranslatorMsg.GetValue("CODICE_3", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 1], FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 3], FppTranslatorMsg.GetValue("LUNGHEZZA_TOTALE_ABR", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 4], FppTranslatorMsg.GetValue("ANGOLO", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 5], FppTranslatorMsg.GetValue("ID_DIR", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 6], FppTranslatorMsg.GetValue("ID", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 7], FppTranslatorMsg.GetValue("NOTE", ""), true, _currentRegularFontSize);

                        this.Cells[this.Rows.Count - 2, 0].RenderObject = headerTable;

                        // Each group's first data row gets the back-colour flag true, and the flag
                        // then alternates.
                        setBackColor = true;
                    }
                    // The quantity printed is Qta for every profile, not the profile's own
                    // multiply; gf is passed as the row's index within its group.
                    AddProfMac(item.Descr, item.Code, Qta.ToString(), item.Measure, setBackColor, item.angleSx, item.angleDx, item.ID, item.Item, gf,item.Barcode);
                    gf = gf + 1;
                    setBackColor = !setBackColor;
                }
            }
            // Glass and panel rows come after the profiles and before the fittings section,
            // because AddFittings runs later and also inserts at the end.
            AddGlass(PiecesLit, Qta);
            AddPanels(PiecesLit, Qta);
        }
    
        /// <summary>
        /// Predicate-style check that is true when both Code and Descr equal those of the static
        /// _currentProf.
        /// </summary>
        private static bool FindProfByCodeAndDescr(ProfileManLstview prof)
        {
            if (prof.Code == _currentProf.Code && prof.Descr == _currentProf.Descr)
                return true;
            return false;
        }


        // Fittings Section
        private void AddFittings(List<Tuple<XElement, string, string, string,string>> FittingLit, int Qta)
        {
            // Fittings are printed as groups laid out in two side-by-side columns, each group made
            // of a title, a column header and its data rows. A new group starts when the fitting
            // Type changes, or when the class changes on a matched fitting.
            string currentType = string.Empty;
            string currentClassType = string.Empty;
            bool setBackColor = false;

            List<FPProItemData> tempFilterFit = new List<FPProItemData>();
            // The sorted copy is only searched for matches. Rows follow FittingLit's document
            // order, so fittings of one Type form a single group only when they sit together in
            // the XML.
            tempFilterFit = _jobItemInfo.FITList.OrderBy(x => x.classType).ThenBy(x => x.Type).ThenBy(x => x.brand).ThenBy(x => x.code).ToList();

            // The section title row is inserted before the trailing row, with separator borders
            // above and below.
            this.Rows.Insert(this.Rows.Count - 1);
            this.Rows[this.Rows.Count - 2].Height = 3.5;
            this.Cells[this.Rows.Count - 2, 0].SpanCols = TOT_COLS;
            this.Cells[this.Rows.Count - 2, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
            this.Cells[this.Rows.Count - 2, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;
            FppUtility.RepStyle.SetBoldCellStyle(this.Cells[this.Rows.Count - 2, 0], FppTranslatorMsg.GetValue("ACCESSORI", "") + "-" + FppTranslatorMsg.GetValue("CLASSE", "").ToUpper(), false, _currentRegularFontSize);
            this.Cells[this.Rows.Count - 2, 0].CellStyle.Borders.Top = new LineDef("4pix", Color.White);
            // clrCol starts at 7, so the first group toggles it to column 0, and later groups
            // alternate between 0 and 7.
            int clrCol = 7;
            int currentFitRowCount = 0;

            //Count current rows

            currentFitRowCount = this.Rows.Count - 1;
            // Set to 1 when the current entry finds a job fitting, and reset to 0 when its data
            // row is printed.
            int matchFound = 0;
            foreach(Tuple<XElement, string, string, string,string> iObj in FittingLit)
            {
                // If no job fitting matches brand, series and code, fitting stays a fresh default
                // and matchFound stays 0. In that case no data row is printed for this entry.
                FPProItemData fitting = new FPProItemData();
                foreach (FPProItemData item in tempFilterFit)
                {
                    if (iObj.Item3 == item.brand && iObj.Item4 == item.series && iObj.Item5 == item.code)
                    {
                        matchFound = 1;
                        fitting =item;//set current fitting for fitting quantity check

                        break;
                    }
                }
                // Skips entries whose fitting is a piece type with FMultiply 0; fittings of every
                // other type pass.
                if (fitting.Type!=FppTranslatorMsg.Constants.FT_PIECE || fitting.FMultiply != 0)
                {
                    // Because && binds tighter than ||, this reads: first group, or a Type change,
                    // or a class change on a matched fitting, starts a new group heading.
                    if (string.IsNullOrEmpty(currentType) || !currentType.Equals(fitting.Type.ToString()) || !currentClassType.Equals(fitting.classType) && matchFound == 1)
                    {
                        // The series and a "color - description - name" treatment string are
                        // recorded on _jobItemInfo once per group heading, taken from the group's
                        // first fitting.
                        _jobItemInfo.AddFittingSerie(fitting.series);
                        string treat = string.Format("{0} - {1} - {2}", fitting.treatment.color, fitting.treatment.description,fitting.treatment.name);
                        _jobItemInfo.AddFittingColor(treat);

                        if (clrCol == 0)
                        {
                            clrCol = 7;
                        }
                        else
                        {
                            clrCol = 0;
                        }
                        // Layout trace: with the trailing row at 10, group A starts at 10 in
                        // column 0 and fills rows 10-14, leaving the trailing row at 15. Group B
                        // starts at 10 again in column 7 and reuses those rows, inserting new ones
                        // only past 14. Group C starts at 15 in column 0.
                        _currentFitInd = currentFitRowCount;
                        currentFitRowCount = this.Rows.Count - 1;
                        // A row is inserted only when the cursor has reached the trailing row;
                        // otherwise the row already exists from the group in the other column.
                        if (_currentFitInd > this.Rows.Count - 2)
                        {
                            this.Rows.Insert(this.Rows.Count - 1);
                            // Heights are set on new rows only; rows reused from the other column
                            // keep theirs.
                            this.Rows[_currentFitInd].Height = 3.5;
                        }
                        // Each group occupies five columns starting at clrCol, so columns 0-4 or
                        // 7-11.
                        this.Cells[_currentFitInd, clrCol].SpanCols = 5;
                        // The title is the unit-of-measure text for the Type, followed by the
                        // upper-cased CLASSE text and the class type only when classType is not
                        // empty.
                        FppUtility.RepStyle.SetBoldCellStyle(this.Cells[_currentFitInd, clrCol], FppTranslatorMsg.TranlastorFitUM(fitting.Type) + " " + (fitting.classType != "" ? FppTranslatorMsg.GetValue("CLASSE", ":").ToUpper() : "") + fitting.classType, true, _currentRegularFontSize);


                        _currentFitInd++;
                        if (_currentFitInd > this.Rows.Count - 2)
                        {
                            this.Rows.Insert(this.Rows.Count - 1);
                            this.Rows[_currentFitInd].Height = 3.5;
                        }
                        this.Cells[_currentFitInd, clrCol].SpanCols = 5;

                        // Column widths 60, 50, 10 and 20 are shared with the data rows below.
                        RenderTable headerTable = new RenderTable(1, 4);
                        headerTable.Rows[0].Height = 3.5;
                        headerTable.Cols[0].Width = 60;
                        headerTable.Cols[1].Width = 50;
                        headerTable.Cols[2].Width = 10;
                        headerTable.Cols[3].Width = 20;

                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 0], FppTranslatorMsg.GetValue("CODICE_3", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 1], FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("UNITA_2", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(headerTable.Cells[0, 3], FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, _currentRegularFontSize);


                        this.Cells[_currentFitInd, clrCol].RenderObject = headerTable;
                        currentType = fitting.Type.ToString();
                        currentClassType = fitting.classType;
                        // The back-colour flag restarts false after each heading and is flipped
                        // before every data row, so each group's first data row gets true.
                        setBackColor = false;
                      
                    }
                    // A data row is printed only for an entry that found a job fitting.
                    if (matchFound == 1)
                    {
                        matchFound = 0;
                        _currentFitInd++;
                        setBackColor = !setBackColor;
                        if (_currentFitInd > this.Rows.Count - 2)
                        {
                            this.Rows.Insert(this.Rows.Count - 1);
                            this.Rows[_currentFitInd].Height = 3.5;
                        }
                        this.Cells[_currentFitInd, clrCol].SpanCols = 5;

                        RenderTable headerTable = new RenderTable(1, 4);
                        headerTable.Rows[0].Height = 3.5;
                        headerTable.Cols[0].Width = 60;
                        headerTable.Cols[1].Width = 50;
                        headerTable.Cols[2].Width = 10;
                        headerTable.Cols[3].Width = 20;

                        // When NeedColor is set, the code cell shows AltCode (or code when AltCode
                        // is empty), then the treatment name, then colour and description when not
                        // empty; for example, code A100, name T1 and colour C2 with no description
                        // give "A100 - T1 - C2".
                        if (fitting.NeedColor != 0)
                        {
                            string treatment = "";

                            if (fitting.AltCode != "")
                            {
                                treatment = fitting.AltCode + " - " + fitting.treatment.name;
                                if (fitting.treatment.color != "")
                                {
                                    treatment = treatment + " - " + fitting.treatment.color;
                                }
                                if (fitting.treatment.description != "")
                                {
                                    treatment = treatment + " - " + fitting.treatment.description;
                                }
                            }
                            else
                            {
                                treatment = fitting.code + " - " + fitting.treatment.name;
                                if (fitting.treatment.color != "")
                                {
                                    treatment = treatment + " - " + fitting.treatment.color;
                                }
                                if (fitting.treatment.description != "")
                                {
                                    treatment = treatment + " - " + fitting.treatment.description;
                                }
                            }

                            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 0], treatment, true, setBackColor, _currentRegularFontSize);
                        }
                        else
                        {
                            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 0], fitting.code, true, setBackColor, _currentRegularFontSize);
                        }
                        FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 1], fitting.Description, true, setBackColor, _currentRegularFontSize);

                        // Gaskets take the element's length plus GasketsCorrection percent, so
                        // length 1000 with correction 5 gives 1050. A missing length element or a
                        // non-numeric value throws.
                        if (fitting.Type == FppTranslatorMsg.Constants.FT_GASKET) // Guarnizioni
                        {
                            //Gasket Correction
                            double length = Convert.ToDouble(iObj.Item1.Element("length").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            string strLen = MeasurementUnits.FormatDistance(length + length * Convert.ToDouble(DorraLor.Core.FPPro.FPProIni.General.GasketsCorrection, System.Globalization.CultureInfo.InvariantCulture.NumberFormat) / 100, false, true, -1, -1, false, false);

                            // The unit label is the IDL_M text when the configured unit is exactly
                            // "MM", and the IDL_FT text otherwise.
                            if (DorraLor.Core.FPPro.FPProIni.General.MeasurementUnit == "MM")
                            {
                                FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("IDL_M", "").ToUpper(), true, setBackColor, _currentRegularFontSize);
                            }
                            else
                            {
                                FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("IDL_FT", "").ToUpper(), true, setBackColor, _currentRegularFontSize);
                            }
                            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 3], strLen, true, setBackColor, _currentRegularFontSize);
                            
                        }
                        else if (fitting.Type == FppTranslatorMsg.Constants.FT_ML)
                        {
                            // Linear fittings apply LinearFittingsCorrection the same way and
                            // print the multiply before the length, so FMultiply 2 and a corrected
                            // 1050 give "2 x " followed by the formatted 1050.
                            double length = Convert.ToDouble(iObj.Item1.Element("length").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            string strLen = MeasurementUnits.FormatDistance(length + (length * Convert.ToDouble(DorraLor.Core.FPPro.FPProIni.General.LinearFittingsCorrection, System.Globalization.CultureInfo.InvariantCulture.NumberFormat)) / 100, false, true, -1, -1, false, false);
                            if (DorraLor.Core.FPPro.FPProIni.General.MeasurementUnit == "MM")
                            {
                                FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("IDL_M", "").ToUpper(), true, setBackColor, _currentRegularFontSize);
                            }
                            else
                            {
                                FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("IDL_FT", "").ToUpper(), true, setBackColor, _currentRegularFontSize);
                            }
                            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 3], fitting.FMultiply + " x " + strLen, true, setBackColor, _currentRegularFontSize);
                        }
                        else if (fitting.Type == FppTranslatorMsg.Constants.FT_MQ)
                        {
                            // FT_MQ also corrects with LinearFittingsCorrection and shows a single
                            // corrected value labelled with the IDL_MQ or SQFT text.
                            double length = Convert.ToDouble(iObj.Item1.Element("length").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            string strLen = MeasurementUnits.FormatDistance(length + (length * Convert.ToDouble(DorraLor.Core.FPPro.FPProIni.General.LinearFittingsCorrection, System.Globalization.CultureInfo.InvariantCulture.NumberFormat)) / 100, false, true, -1, -1, false, false);
                            if (DorraLor.Core.FPPro.FPProIni.General.MeasurementUnit == "MM")
                            {
                                FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("IDL_MQ", "").ToUpper(), true, setBackColor, _currentRegularFontSize);
                            }
                            else
                            {
                                FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("SQFT", "").ToUpper(), true, setBackColor, _currentRegularFontSize);
                            }
                            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 3], strLen, true, setBackColor, _currentRegularFontSize);
                        }
                        else if (fitting.Type == FppTranslatorMsg.Constants.FT_PIECE)
                        {
                            // Piece fittings show the element's qty text exactly as written in the
                            // XML.
                            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 2], FppTranslatorMsg.GetValue("ID_UMPEZZO", "").ToUpper(), true, setBackColor, _currentRegularFontSize);
                            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 3], iObj.Item1.Element("qty").Value.ToString(), true, setBackColor, _currentRegularFontSize);
                        }
                        // The cell receives the row table once all its cells are filled.
                        this.Cells[_currentFitInd, clrCol].RenderObject = headerTable;
                    }
                }
            }
        }

        // Profile Item
        private void AddProfMac(string description, string code, string quantity, double length, bool setBackColor, double angSx, double angDx, string id, int itemNumber ,int profIndex, string barcode)
        {
            // Each call adds one profile row spanning ten columns with a dashed top line. When the
            // machinings checkbox is on, it then adds a heading and one row per machining of this
            // profile.
            this.Rows.Insert(this.Rows.Count - 1);
            this.Rows[this.Rows.Count - 2].Height = 3.5;
            this.Cells[this.Rows.Count - 2, 0].SpanCols = 10;
            ((TableVector)this.Rows[this.Rows.Count - 2]).CellStyle.Borders.Top = FppUtility.RepStyle.GridLineDashedStyle;

            // IsBevelledAngle may rewrite the angle through ref; when it reports a bevel, the text
            // gets a "! " prefix, so the cell can read "! 45-90".
            bool bSxDirectionIsBevelled = FppUtility.IsBevelledAngle(angSx, ref angSx);
            bool bDxDirectionIsBevelled = FppUtility.IsBevelledAngle(angDx, ref angDx);
            string angSxText = (bSxDirectionIsBevelled) ? string.Format("! {0}", angSx.ToString()) : angSx.ToString();
            string angDxText = (bDxDirectionIsBevelled) ? string.Format("! {0}", angDx.ToString()) : angDx.ToString();

            // These widths must match the header built in AddProfSectionMac.
            RenderTable headerTable = new RenderTable(1, 8);
            headerTable.Rows[0].Height = 3.5;
            headerTable.Cols[0].Width = 15;
            headerTable.Cols[1].Width = 15;
            headerTable.Cols[2].Width = 5;
            headerTable.Cols[3].Width = 8;
            headerTable.Cols[4].Width = 10;
            headerTable.Cols[5].Width = 4;
            headerTable.Cols[6].Width = 15;
            headerTable.Cols[7].Width = 10;

            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 0], code, true, setBackColor, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 1], description, true, setBackColor, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 2], quantity, true, setBackColor, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 3], MeasurementUnits.FormatDistance(length, true, false, -1, -1, false, false), true, setBackColor, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 4], angSxText + "-" + angDxText, true, setBackColor, _currentRegularFontSize);
            // Shows the id from its 17th character on; an id shorter than 16 characters makes
            // Substring throw ArgumentOutOfRangeException.
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 5], id.Substring(16).ToString(), true, setBackColor, _currentRegularFontSize);
            // The ID cell uses the barcode when present and the id otherwise; ConvertOnlyDigitsId
            // applies when OnlyNumDigits is exactly "YES", ConvertNewId otherwise.
            if (string.IsNullOrEmpty(barcode))
            {
                if (FPProIni.General.OnlyNumDigits == "YES")
                {
                    FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(id), true, setBackColor, _currentRegularFontSize);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 6], FppUtility.ConvertNewId(id), true, setBackColor, _currentRegularFontSize);
                }
            }
            else
            {
                if (FPProIni.General.OnlyNumDigits == "YES")
                {
                    FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(barcode), true, setBackColor, _currentRegularFontSize);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 6], FppUtility.ConvertNewId(barcode), true, setBackColor, _currentRegularFontSize);
                }
            }
            FppUtility.RepStyle.SetCellStyle(headerTable.Cells[0, 7], " ", true, setBackColor, _currentRegularFontSize);


            this.Cells[this.Rows.Count - 2, 0].RenderObject = headerTable;

            // IsChecked.Value throws InvalidOperationException when the checkbox state is null.
            if (_mainMenuExp.chkManufacturingLstShowMAc.IsChecked.Value)
            {
                bool macBackColor = false;
                // Machining rows start with the opposite flag to the profile row, so the first one
                // contrasts with it.
                macBackColor = !setBackColor;
                // The loop breaks at the first MACList entry with this id, so the machining
                // heading is added once however many entries match.
                for (int i = 0; i < _jobItemInfo.MACList.Count(); i++)
                {
                    FPProItemData item = _jobItemInfo.MACList.ElementAt(i);
                    if (id == item.id)
                    {
                        this.Rows.Insert(this.Rows.Count - 1);
                        this.Rows[this.Rows.Count - 2].Height = 3.5;
                        // The heading spans nine columns from column 1, leaving column 0 empty as
                        // an indent.
                        this.Cells[this.Rows.Count - 2, 1].SpanCols = 9;
                        RenderTable header = new RenderTable(1, 7);
                        header.Rows[0].Height = 3.5;

                        FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 0], FppTranslatorMsg.GetValue("LAVORAZIONI", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 1], FppTranslatorMsg.GetValue("QUOTA", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 2], FppTranslatorMsg.GetValue("MACCHINA", ""), true, _currentRegularFontSize);
                        // The description heading spans columns 3-6, matching the body rows built
                        // in RenderMacInfo.
                        header.Cells[0, 3].SpanCols = 4;
                        FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 3], FppTranslatorMsg.GetValue("DESCR", "").ToString(), true, _currentRegularFontSize);
                        this.Cells[this.Rows.Count - 2, 1].RenderObject = header;
                        break;
                    }
                }

                // Every MACList entry with this id contributes its machinings, sorted by Quote1
                // then Quote2, so quotes (100, 5), (100, 2) and (50, 9) come out as (50, 9), (100,
                // 2), (100, 5).
                foreach (FPProItemData item in _jobItemInfo.MACList)
                {
                    List<App_Mac_Record> lst = item.Machinings.OrderBy(x => x.Quote1).ThenBy(x => x.Quote2).ToList();
                    for (int i = 0; i < lst.Count(); i++)
                    {
                        App_Mac_Record machining = lst.ElementAt(i);
                        if (id == item.id)
                        {
                            this.Rows.Insert(this.Rows.Count - 1);
                            this.Rows[this.Rows.Count - 2].Height = 3.5;

                            // currRow is the row just inserted, which RenderMacInfo fills.
                            int currRow = this.Rows.Count - 2;
                            // macBackColor is passed by ref and toggled for each machining row, so shading
                            // alternates across all entries.
                            RenderMacInfo(ref defaultTempHeight, ref  totPgs, lstCellsPgHeaderRowIndex, ref currRow, ref macBackColor,item,machining);
                      
                        }
                    }
                }
                if (_jobItemInfo.MACList.Count > 0)
                setBackColor = !macBackColor;
                
            }
            else
            {
                setBackColor = !setBackColor;
            }
        }
        // Profile Item
        private void RenderMacInfo(ref int defaultTempHeight, ref int totPgs, List<int> lstCellsPgHeaderRowIndex, ref int currRows, ref bool setBackColor, FPProItemData lst,App_Mac_Record mac)
        {
            // Fills one machining row with name, quota, machine and description (spanning four
            // columns), then flips the caller's back-colour flag through ref.
            this.Rows[currRows].Height = 3.5;
            // The row spans 11 columns from column 1, two more than the heading row's nine.
            this.Cells[currRows, 1].SpanCols = 11;
            RenderTable body = new RenderTable(1, 7);

            body.Cells[0, 3].SpanCols = 4;
            body.Rows[0].Height = 3.5;

            FppUtility.RepStyle.SetCellStyle(body.Cells[0, 0], mac.Name.ToString(), true, setBackColor, _currentRegularFontSize);

            //If NeedQuote is true Print Quote else print "ASSOLUTA
            if (mac.NeedQuote == 1)
            {
                // The quota comes from _mainMenuExp.GetMacQuota rather than this class's
                // GetMacQuota, and is formatted with 2 and 3 passed to FormatDistance.
                double macQuota = _mainMenuExp.GetMacQuota(mac, mac.ProfileMirroring);
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 1], MeasurementUnits.FormatDistance(macQuota, true, false, 2, 3, false, false), true, setBackColor, _currentRegularFontSize);
            }
            else
            {
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 1], ("(") + FppTranslatorMsg.GetValue("ASSOLUTA", "") + (")"), true, setBackColor, _currentRegularFontSize);
            }

            // Manual machinings (type -1) replace the quota cell with the MANUALE text, even when
            // a quota was just written, and leave the machine cell empty.
            if (mac.MachiningType == -1)
            {
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 1], ("(" )+ FppTranslatorMsg.GetValue("MANUALE", "") + (")"), true, setBackColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 3], mac.Description, true, setBackColor, _currentRegularFontSize);
             
            }
            else
            {
                // When the list entry names a machine that differs from the machining's own, both
                // print as "machine - [other]", with "~" added inside the brackets when the two
                // mirroring values differ, for example "M1 - [M2~]". CompareTo is
                // culture-sensitive.
                if (lst.MachineNameLav.Length > 0 && lst.MachineNameLav.CompareTo(mac.MachineName) != 0)
                {
                    if (lst.ProfileMirroringLav != lst.ProfileMirroring)
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 2], mac.MachineName + " - [" + lst.MachineNameLav + "~]", true, setBackColor, _currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 2], mac.MachineName + " - [" + lst.MachineNameLav + "]", true, setBackColor, _currentRegularFontSize);
                    }
                    if (mac.NeedQuote == 1)
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 3], mac.Description, true, setBackColor, _currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 3], mac.Description, true, setBackColor, _currentRegularFontSize);
                    }
                }
                else
                {
                    // With the same machine or none named, the machine name prints alone, and a
                    // quoted machining adds its variable name, for example "Drill (Q1)".
                    FppUtility.RepStyle.SetCellStyle(body.Cells[0, 2], mac.MachineName, true, setBackColor, _currentRegularFontSize);
                    if (mac.NeedQuote == 1)
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 3], mac.Description + " (" + mac.VarName + ")", true, setBackColor, _currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 3], mac.Description, true, setBackColor, _currentRegularFontSize);
                    }
                }
            }

            this.Cells[currRows, 1].RenderObject = body;
            setBackColor = !setBackColor;



        }
        // Get Quota
        private double GetMacQuota(FPProItemData Lst, int ProfileMirroring)
        {
            double macQuota = 0;
            // The radio choice decides the quote: PuntAlta or Fresatrice gives Quote1, except
            // Fresatrice with ProfileMirroring 1, which gives Quote2; PuntaBassa gives Quote2;
            // with none selected the result is 0.
            if (_mainMenuExp.rdbPuntAltaMac.IsChecked.Value ||_mainMenuExp.rdbFresatriceMac.IsChecked.Value)
            {
                macQuota = Lst.Quote1;// quote1
                if (_mainMenuExp.rdbFresatriceMac.IsChecked.Value && ProfileMirroring == 1)
                {
                    macQuota = Lst.Quote2;
                }
            }
            else if (_mainMenuExp.rdbPuntaBassaMac.IsChecked.Value)
            {
                macQuota = Lst.Quote2;
            }
            return macQuota;
        }

        // Glass
        private void AddGlass(List<Tuple<XElement, string, string, string, string,string>> PiecesLit, int Qta)
        {
            //LOAD FORM CLASSIC LIST
            string path = Path.Combine(CurrentJob.FullDxfPath, "gplist_" + String.Format("{0:D3}{1}", _jobItemInfo.item, ".txt")); ;
            // A missing gplist file leaves the array empty, so no RIF value is shown and the
            // lookup loop below does nothing.
            string[] classicINFO = new string[] { };
            if (File.Exists(path))
            {
                // The file text is split on "|" into segments, each searched for a glass key
                // below; item 12 reads "gplist_012.txt".
                classicINFO = File.ReadAllText(path).Split('|');
            }

            // The cursor starts at the trailing row, and each Insert pushes that row down, so the
            // title, header and glass rows all land just before it.
            int currentRowItem = this.Rows.Count - 1;
            List<FPProItemData> tempFilterGls = new List<FPProItemData>();
            // A glass is listed once when any piece's classic_id (Item4) equals its barCode; the
            // IndexOf check keeps it from being added again for a later matching piece.
            foreach (FPProItemData glass in _jobItemInfo.GLSList)
            {
                foreach (Tuple<XElement, string, string, string, string,string> iobj in PiecesLit)
                {
                    
                        if (tempFilterGls.IndexOf(glass) == -1)
                        {
                            if (iobj.Item4 == glass.barCode)
                            {
                                tempFilterGls.Add(glass);
                                _jobItemInfo.AddGlassSerie(glass.series);
                            }
                        }
                }
               

            }
            // Title and header rows are added only when at least one glass matched.
            if (tempFilterGls.Count() > 0)
            {
                this.Rows.Insert(currentRowItem);
                this.Rows[currentRowItem].Height = 3.5;
                this.Cells[currentRowItem, 0].SpanCols = TOT_COLS;

                FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currentRowItem, 0], FppTranslatorMsg.GetValue("VETRI", ""), false, _currentRegularFontSize);

                this.Cells[currentRowItem, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
                this.Cells[currentRowItem, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;
                currentRowItem++;
                this.Rows.Insert(currentRowItem);
                this.Rows[currentRowItem].Height = 3.5;
                this.Cells[currentRowItem, 0].SpanCols = TOT_COLS;

                RenderTable header = new RenderTable(1, 8);
                header.Rows[0].Height = 3.5;
                header.Cols[0].Width = 15;
                header.Cols[1].Width = 15;
                header.Cols[2].Width = 5;
                header.Cols[3].Width = 10;
                header.Cols[4].Width = 5;
                header.Cols[5].Width = 4;
                header.Cols[6].Width = 15;
                header.Cols[7].Width = 11;

                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 0], FppTranslatorMsg.GetValue("CODICE_3", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 1], FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 2], FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 3], FppTranslatorMsg.GetValue("MISURE_LXH", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 4], FppTranslatorMsg.GetValue("FORMA", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 5], FppTranslatorMsg.GetValue("RIF", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 6], FppTranslatorMsg.GetValue("ID", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 7], FppTranslatorMsg.GetValue("NOTE", ""), true, _currentRegularFontSize);

                this.Cells[currentRowItem, 0].RenderObject = header;
            }

            // The first glass row starts with the flag true, and the flag then alternates.
            bool setBackColor = true;
            foreach (FPProItemData item in tempFilterGls)
            {
                currentRowItem++;
                // Body rows are inserted without a row height; only the inner table's row is set
                // to 3.5.
                this.Rows.Insert(currentRowItem);
                this.Cells[currentRowItem, 0].SpanCols = TOT_COLS;
                RenderTable body = new RenderTable(1, 8);
                body.Rows[0].Height = 3.5;
                body.Cols[0].Width = 15;
                body.Cols[1].Width = 15;
                body.Cols[2].Width = 5;
                body.Cols[3].Width = 10;
                body.Cols[4].Width = 5;
                body.Cols[5].Width = 4;
                body.Cols[6].Width = 15;
                body.Cols[7].Width = 11;
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 0], item.code, true, setBackColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 1], item.Description, true, setBackColor, _currentRegularFontSize);
                // ous 1 gives the N_RETTANGOLARE text in the shape column, and any other value
                // gives RETTANGOLARE.
                if (item.ous == 1)
                {
                    FppUtility.RepStyle.SetCellStyle(body.Cells[0, 4], FppTranslatorMsg.GetValue("N_RETTANGOLARE", ""), true, setBackColor, _currentRegularFontSize);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(body.Cells[0, 4], FppTranslatorMsg.GetValue("RETTANGOLARE", ""), true, setBackColor, _currentRegularFontSize);
                }
                // The quantity is Qta for every glass.
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 2], Qta.ToString(), true, setBackColor, _currentRegularFontSize);
                
                try
                {
                    // The RIF key is the code, then the treatment description in parentheses when
                    // present, then "length x height" formatted with default ToString, so the file
                    // text must match that format.
                    for (int i = 0; i < classicINFO.Length; i++)
                    {
                        if (i < classicINFO.Length)
                        {
                            string key=item.code;
                            if (item.treatment.description != "")
	                        {
                                key = key + " (" + item.treatment.description + ") - " + item.length.ToString() + " x " + item.height.ToString();	 
	                        }
                            else
                            {
                                key = key + " - " + item.length.ToString() + " x " + item.height.ToString();	 
                            }
                            // The first segment containing the key wins, and the text between its
                            // first character and its first ")" is shown, so "(4) G1 - 800 x 600"
                            // gives "4". Setting i to Length stops the loop.
                            if (classicINFO[i].IndexOf(key) >= 0)
                            {
                                int index = classicINFO[i].IndexOf(")");
                                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 5], ("") + classicINFO[i].Substring(1, index-1) + (""), true, setBackColor, _currentRegularFontSize);
                                i = classicINFO.Length - 0;
                            }
                        }
                    }
                }
                catch (ArgumentException ex)
                {
                    // A segment with no ")" makes Substring throw ArgumentOutOfRangeException,
                    // which is an ArgumentException; the catch then writes a blank over the shape
                    // cell, and no RIF is shown.
                    FppUtility.RepStyle.SetCellStyle(body.Cells[0, 4], " ", true, setBackColor, _currentRegularFontSize);
                }

                // The glass ID uses barCode when present and id otherwise; ConvertOnlyDigitsId
                // applies only when OnlyNumDigits is "YES", and the raw value prints otherwise.
                if (string.IsNullOrEmpty(item.barCode))
                {
                    if (FPProIni.General.OnlyNumDigits == "YES")
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(item.id), true, setBackColor, _currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 6], item.id, true, setBackColor, _currentRegularFontSize);
                    }
                }
                else
                {
                    if (FPProIni.General.OnlyNumDigits == "YES")
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(item.barCode), true, setBackColor, _currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 6], item.barCode, true, setBackColor, _currentRegularFontSize);
                    }
                }
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 3], MeasurementUnits.FormatDistance(item.length, true, false, -1, -1, false, false) + "x" + MeasurementUnits.FormatDistance(item.height, true, false, -1, -1, false, false), true, setBackColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 7], " ", true, setBackColor, _currentRegularFontSize);
                this.Cells[currentRowItem, 0].RenderObject = body;
                setBackColor = !setBackColor;
            }

            
        }

        /// <summary>
        /// Same steps as AddGlass, applied to PANList: the same gplist file, the same match of
        /// piece classic_id to barCode, and the same RIF lookup. Its rows follow the glass rows
        /// because both insert before the trailing row.
        /// </summary>
        private void AddPanels(List<Tuple<XElement, string, string, string, string,string>> PiecesLit, int Qta)
        {
            //LOAD FORM CLASSIC LIST
            string path = Path.Combine(CurrentJob.FullDxfPath, "gplist_" + String.Format("{0:D3}{1}", _jobItemInfo.item, ".txt")); ;
            string[] classicINFO = new string[] { };
            if (File.Exists(path))
            {
                classicINFO = File.ReadAllText(path).Split('|');
            }
            // The cursor starts at the trailing row as it stands after AddGlass.
            int currentRowItem = this.Rows.Count - 1;
            List<FPProItemData> tempFilterPAL = new List<FPProItemData>();
            
            foreach (FPProItemData panel in _jobItemInfo.PANList)
            {
                foreach (Tuple<XElement, string, string, string, string, string> iobj in PiecesLit)
                {

                    if (tempFilterPAL.IndexOf(panel) == -1)
                    {
                        if (iobj.Item4 == panel.barCode)
                        {
                            tempFilterPAL.Add(panel);
                            // The series is recorded once for each panel that gets listed.
                            _jobItemInfo.AddPanelsSerie(panel.series);
                        }
                    }
                }


            }
            // The PANNELLI title and the header are added only when a panel matched.
            if (tempFilterPAL.Count() > 0)
            {
                this.Rows.Insert(currentRowItem);
                this.Rows[currentRowItem].Height = 3.5;
                this.Cells[currentRowItem, 0].SpanCols = TOT_COLS;

                FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currentRowItem, 0], FppTranslatorMsg.GetValue("PANNELLI", ""), false, _currentRegularFontSize);

                this.Cells[currentRowItem, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
                this.Cells[currentRowItem, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;
                currentRowItem++;
                this.Rows.Insert(currentRowItem);
                this.Rows[currentRowItem].Height = 3.5;
                this.Cells[currentRowItem, 0].SpanCols = TOT_COLS;

                RenderTable header = new RenderTable(1, 8);
                header.Rows[0].Height = 3.5;
                header.Cols[0].Width = 15;
                header.Cols[1].Width = 15;
                header.Cols[2].Width = 5;
                header.Cols[3].Width = 10;
                header.Cols[4].Width = 5;
                header.Cols[5].Width = 4;
                header.Cols[6].Width = 11;
                header.Cols[7].Width = 15;

                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 0], FppTranslatorMsg.GetValue("CODICE_3", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 1], FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 2], FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 3], FppTranslatorMsg.GetValue("MISURE_LXH", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 4], FppTranslatorMsg.GetValue("FORMA", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 5], FppTranslatorMsg.GetValue("RIF", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 6], FppTranslatorMsg.GetValue("ID", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(header.Cells[0, 7], FppTranslatorMsg.GetValue("NOTE", ""), true, _currentRegularFontSize);

                this.Cells[currentRowItem, 0].RenderObject = header;
            }

            bool setBackColor = true;
            foreach (FPProItemData item in tempFilterPAL)
            {
                currentRowItem++;
                this.Rows.Insert(currentRowItem);
                this.Cells[currentRowItem, 0].SpanCols = TOT_COLS;
                RenderTable body = new RenderTable(1, 8);
                body.Rows[0].Height = 3.5;
                body.Cols[0].Width = 15;
                body.Cols[1].Width = 15;
                body.Cols[2].Width = 5;
                body.Cols[3].Width = 10;
                body.Cols[4].Width = 5;
                body.Cols[5].Width = 4;
                body.Cols[6].Width = 15;
                body.Cols[7].Width = 11;
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 0], item.code, true, setBackColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 1], item.Description, true, setBackColor, _currentRegularFontSize);
                if (item.ous == 1)
                {
                    FppUtility.RepStyle.SetCellStyle(body.Cells[0, 4], FppTranslatorMsg.GetValue("N_RETTANGOLARE", ""), true, setBackColor, _currentRegularFontSize);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(body.Cells[0, 4], FppTranslatorMsg.GetValue("RETTANGOLARE", ""), true, setBackColor, _currentRegularFontSize);
                }
                // The quantity is Qta for every panel, as for glass.
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 2], Qta.ToString(), true, setBackColor, _currentRegularFontSize);

                try
                {
                    for (int i = 0; i < classicINFO.Length; i++)
                    {
                        if (i < classicINFO.Length)
                        {
                            string key = item.code;
                            if (item.treatment.description != "")
                            {
                                key = key + " (" + item.treatment.description + ") - " + item.length.ToString() + " x " + item.height.ToString();
                            }
                            else
                            {
                                key = key + " - " + item.length.ToString() + " x " + item.height.ToString();
                            }
                            // The RIF lookup is the same as for glass: the first segment
                            // containing the key gives the text between its first character and
                            // its first ")".
                            if (classicINFO[i].IndexOf(key) >= 0)
                            {
                                int index = classicINFO[i].IndexOf(")");
                                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 5], ("") + classicINFO[i].Substring(1, index - 1) + (""), true, setBackColor, _currentRegularFontSize);
                                i = classicINFO.Length - 0;
                            }
                        }
                    }
                }
                catch (ArgumentException ex)
                {
                    // A matching segment without ")" lands here and blanks the shape cell, as in
                    // AddGlass.
                    FppUtility.RepStyle.SetCellStyle(body.Cells[0, 4], " ", true, setBackColor, _currentRegularFontSize);
                }

                if (string.IsNullOrEmpty(item.barCode))
                {
                    if (FPProIni.General.OnlyNumDigits == "YES")
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(item.id), true, setBackColor, _currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 6], item.id, true, setBackColor, _currentRegularFontSize);
                    }
                }
                else
                {
                    if (FPProIni.General.OnlyNumDigits == "YES")
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(item.barCode), true, setBackColor, _currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(body.Cells[0, 6], item.barCode, true, setBackColor, _currentRegularFontSize);
                    }
                }
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 3], MeasurementUnits.FormatDistance(item.length, true, false, -1, -1, false, false) + "x" + MeasurementUnits.FormatDistance(item.height, true, false, -1, -1, false, false), true, setBackColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(body.Cells[0, 7], " ", true, setBackColor, _currentRegularFontSize);
                this.Cells[currentRowItem, 0].RenderObject = body;
                setBackColor = !setBackColor;
            }
        }

    }
}
