/*
 * Reads DXF drawings into the entity list EL, draws profiles taken from DXFCache onto bitmaps or
 * Graphics surfaces, and writes entity lists back out as DXF text. Both readers walk the file as
 * pairs of lines: a group-code line and then its value line. They switch state on entity keyword
 * lines after the ENTITIES marker and add each pending entity to EL once its closing group code 0
 * arrives. ReadDXFProfile also keeps colours, builds marker boxes and filled circles, and
 * afterwards filters or renames layers and can reorient a layer; ReadDXF is a leaner reader driven
 * by the filename field. Entities pile up in EL across reads, because nothing here empties it
 * before a read. WriteDXF streams plain entities into an ENTITIES section, gathers consecutive
 * same-named block entities into a BLOCKS section written after it, and ends the file with EOF.
 */
using System.IO;
using System.Drawing;
using System;
using System.Text;
using System.Globalization;
using System.Collections;
using System.Runtime.InteropServices;
using Geometry;
using System.Collections.Generic;
using FppTranslator;
using System.Linq;

using DorraLor.Core;
using DorraLor.Core.FPPro;

namespace BrareRel
{
    public class DxfDocument
    {
        // document tags
        private const string CAMPLUS_TAG                = "CAMplus_TAGGED";
        /// <summary>
        /// Entity keyword lines; the readers compare them against trimmed file lines, while
        /// WriteDXF writes the same words as literals rather than through these constants.
        /// </summary>
        private const string LINE_TAG                   = "LINE";
        private const string ARC_TAG                    = "ARC";
        private const string CIRCLE_TAG                 = "CIRCLE";
        private const string POLYLINE_TAG               = "POLYLINE";
        private const string VERTEX_TAG                 = "VERTEX";
        private const string SEQEND_TAG                 = "SEQEND";
        private const string SECTION_TAG                = "SECTION";
        private const string ENTITIES_TAG               = "ENTITIES";
        private const string ENDSEC_TAG                 = "ENDSEC";
        private const string EOF_TAG                    = "EOF";
        private const string ATTDEF_TAG                 = "ATTDEF";
        private const string TEXT_TAG                   = "TEXT";
        private const string BLOCKS_TAG                 = "BLOCKS";
        private const string BLOCK_TAG                  = "BLOCK";
        private const string ENDBLK_TAG                 = "ENDBLK";
        private const string INSERT_TAG                 = "INSERT";
        /// <summary>
        /// Line prefixes that ReadAlternativeCodeBarLenFromDxf looks for; any line starting with
        /// the longer old prefix also starts with the short one, so the method checks for the old
        /// prefix separately after a match.
        /// </summary>
        private const string ALL_BAR_LENGTH_TAG         = "BL"; // barra lunghezza
        private const string OLD_BAR_LENGTH_TAG         = "BLEN"; // barra lunghezza vecchio modo

        // others constant
        private const int THA_LEFT = 0;                    // horizontal text alignment
        /// <summary>
        /// Alignment values compared in WriteDXF: group 72/73 and the alignment point are written
        /// only when a text is not at THA_LEFT with TVA_BASELINE, and THA_FIT makes the alignment
        /// point come from X2/Y2.
        /// </summary>
        private const int THA_CENTER = 1;
        private const int THA_RIGHT = 2;
        private const int THA_FIT = 5;
        private const int TVA_BASELINE = 0;                // vertical text alignment
        private const int TVA_BOTTOM = 1;
        private const int TVA_MIDDLE = 2;
        private const int TVA_TOP = 3;

        // DXF file tags
        private const string X1_ID = "10";      // x origin
        /// <summary>
        /// Group codes used by both readers. Several constants share one value ("0", "2", "40",
        /// "70"), so which meaning applies depends on the order of the if/else chain in the
        /// readers, not on the constant's name.
        /// </summary>
        private const string Y1_ID = "20";      // y origin
        private const string Z1_ID = "30";      // z origin
        private const string X2_ID = "11";      // x end
        private const string Y2_ID = "21";      // y end
        private const string Z2_ID = "31";      // z end
        private const string R_ID = "40";       // radius
        private const string A1_ID = "50";      // start angle
        private const string A2_ID = "51";      // end angle
        private const string B_ID = "42";       // bulge
        private const string FLAG_ID = "70";    // flag
        private const string END_ID = "0";      // end file
        private const string LAYER_ID = "8";	// Layer name
        private const string START_ID = "0";    // inizio file
        private const string ENTITIES_ID = "2"; // Sezione
        private const string START_ENTITIES_ID = "66"; // inizio

        // attributi collegati
        private const string ATTDEF_TAG_ID = "2";			// TAG
        /// <summary>
        /// Codes for attributes and text. "2" and "1" are tested for every entity type, so a group
        /// 2 or group 1 value is stored in tag or text whatever entity is being read; only ATTDEF
        /// and TEXT use those values.
        /// </summary>
        private const string ATTDEF_PROMPT_ID = "3";		// PROMPT
        private const string ATTDEF_VALUE_ID = "1";			// VALUE
        private const string TEXT_VALUE_ID = "1";			// TEXT VALUE
        private const string ATTDEF_TEXT_HEIGHT_ID = "40";	// TEXT HEIGHT
        private const string TEXT_HEIGHT_ID = "40";         // TEXT HEIGHT
        private const string ATTDEF_FLAG_ID = "70";			// FLAG
        private const string TEXT_H_ALIGNMENT_ID = "72";	// TEXT H. ALIGNMENT
        private const string TEXT_V_ALIGNMENT_ID = "73";	// TEXT V. ALIGNMENT
        private const string BLOCK_NAME_ID = "2";			// BLOCK NAME
        private const string BLOCK_TYPE_ID = "70";			// BLOCK TYPE
        private const string Z_EXTRUSION_DIR_ID = "230";	// Z Extrusion Direction
        private const string LINE_TYPE_NAME_ID = "6";		// Name of line type (as it appears in the Linetype table) 
        private const string COLOUR_NUMBER_ID = "62";		// Colour number

        // constants
        private const double PRECISION = 0.01;

        /// <summary>
        /// Path read by ReadDXF; Load sets it just before reading.
        /// </summary>
        public string filename;
        /// <summary>
        /// Entity list filled by ReadDXF and ReadDXFProfile. New entities are appended, so reading
        /// several files into one DxfDocument merges them, and the layer filter in ReadDXFProfile
        /// is applied to everything EL already holds.
        /// </summary>
        public TentitiesList EL;

        /// <summary>
        /// Starts with an empty path and an empty entity list, so EL can be used before any read.
        /// </summary>
        public DxfDocument()
        {
            filename = "";
            EL = new TentitiesList();
        }

        /// <summary>
        /// Stores the path and parses it with ReadDXF. Entities are added to EL on top of whatever
        /// it already holds, and a file that yields no entities replaces the whole list with a
        /// single "DXF ERROR" text.
        /// </summary>
        public void Load(String dxffilename)
        {
            filename = dxffilename;
            ReadDXF();
        }

        public void Save(String dxffilname)
        {
            filename = dxffilname;
        }

        /// <summary>
        /// Forwards the Size's width and height to the int overload, which renders the file at the
        /// image origin.
        /// </summary>
        public Image CreateImageFromFile(String dxfFile, Size size, bool orientation, bool leftRight, bool upDown, double rotate, string LayerFilters = null, bool mustUseAltSight = false)
        {
            return CreateImageFromFile(dxfFile, size.Width, size.Height, orientation, leftRight, upDown, rotate, LayerFilters, mustUseAltSight);
        }

        /// <summary>
        /// Renders the file into a new image of width by height pixels by calling DrawDXFProfile
        /// with origin 0,0.
        /// </summary>
        public Image CreateImageFromFile(String dxfFile, int width, int height, bool orientation, bool leftRight, bool upDown, double rotate, string LayerFilters = null, bool mustUseAltSight = false)
        {
            return DrawDXFProfile(0, 0, width, height, dxfFile, orientation, leftRight, upDown, rotate, LayerFilters,mustUseAltSight);
        }

        /// <summary>
        /// Builds a bitmap of a cached DXF profile. The cache is asked for the file with the
        /// orientation and layer filter. The result is mirrored horizontally or vertically if
        /// asked, rotated only for a strictly positive angle (zero or negative angles are ignored),
        /// gets its limits recomputed, and is then turned into an image of the requested size.
        /// </summary>
        public Image DrawDXFProfile(int x, int y, int width, int height, String dxfFile, bool orientation, bool leftRight, bool upDown, double rotate, String LayerNames = null, bool mustUseAltSight = false)
        {
                           
            // DXFCache returns the parsed entities; the multilayer and inch-fraction options are
            // passed as false here, so only the layer filter and the alternative-sight flag vary.
            TentitiesList EntitiesList = DXFCache.GetDXFObject(dxfFile, orientation, LayerNames, false,false,mustUseAltSight);

            // With no file name, the image is made at once from whatever the cache returned, and
            // no mirroring or rotation is applied.
            if (dxfFile == "" || (dxfFile == null))
            {
                return EntitiesList.CreateImage(width, height);
            }

            // Horizontal mirroring runs before vertical mirroring, and both run before rotation,
            // so with all three set the rotation acts on the already mirrored geometry.
            if (leftRight)
            {
                EntitiesList.Mirror(TEntitiesListMirroring.HMIRROR);
            }
            if (upDown)
            {
                EntitiesList.Mirror(TEntitiesListMirroring.VMIRROR);
            }
            // Rotation is about the whole list (empty layer name) with the flags passed to Rotate;
            // a rotate value of 0 or below leaves the geometry unrotated.
            if (rotate > 0)
            {
                EntitiesList.Rotate(rotate, "", true, false, -1, -1);
            }

            // Limits must be recomputed after the transforms, because CreateImage scales the
            // drawing from the current extents.
            EntitiesList.GetLimits(""); //Layer

            return EntitiesList.CreateImage(width, height);
        }

        /// <summary>
        /// Draws an already loaded entity list on a Graphics surface inside a box given in
        /// millimetres at x,y. Unlike DrawDXFProfileDirectly it does not ask the cache for a file;
        /// Mirror, Rotate and AutoScale are called on the caller's list itself.
        /// </summary>
        public void DrawDXFProfileDirectlyFromCache(Graphics graphics, TentitiesList global, int x, int y, int width, int height, bool orientation, bool leftRight, bool upDown, double rotate, String LayerNames = null, double altezzaFont = 2, Boolean debug = false)
        {
            // Dots per inch of the target surface, used to turn the millimetre box into device
            // pixels.
            double ppx = (double)graphics.DpiX;  //pixel per pollice
            double ppy = (double)graphics.DpiY;

            C1.C1Preview.Unit widthUnit = new C1.C1Preview.Unit(width, C1.C1Preview.UnitTypeEnum.Mm);
            C1.C1Preview.Unit heightUnit = new C1.C1Preview.Unit(height, C1.C1Preview.UnitTypeEnum.Mm);

            // Millimetres to inches through the C1 unit type, then times DPI. For example, 50.8 mm
            // at 96 DPI is 2 inches, which gives 192 pixels.
            double RwidthW = ((float)widthUnit.ConvertUnit(C1.C1Preview.UnitTypeEnum.Inch)) * ppx;      //larghezza dell'immagine in lunita schermo (pixel)
            double RheightW = ((float)heightUnit.ConvertUnit(C1.C1Preview.UnitTypeEnum.Inch)) * ppy;

            // In debug mode the box is outlined in red 2-pixel pen; otherwise it is outlined in
            // white 1-pixel pen.
            if(debug)
            {
                graphics.DrawRectangle(new Pen(Color.Red, 2f), new Rectangle(x, y, (int)RwidthW, (int)RheightW));
            }
            else
            {
                graphics.DrawRectangle(new Pen(Color.White, 1f), new Rectangle(x, y, (int)RwidthW, (int)RheightW));
            }

            // From here on width and height hold pixels rather than millimetres; AutoScale and
            // Draw both expect pixels.
            width = (int)RwidthW;
            height = (int)RheightW;

            // Same transform order as in DrawDXFProfile: horizontal mirror, vertical mirror, then
            // rotation for positive angles only.
            if (leftRight)
            {
                global.Mirror(TEntitiesListMirroring.HMIRROR);
            }
            if (upDown)
            {
                global.Mirror(TEntitiesListMirroring.VMIRROR);
            }
            if (rotate > 0)
            {
                global.Rotate(rotate, "", true, false, -1, -1);
            }

            // Extents are refreshed after the transforms so that AutoScale fits the current
            // geometry.
            global.GetLimits(""); //Layer

            // Fits the drawing into the pixel rectangle at x,y, with 100 passed as AutoScale's
            // second argument.
            global.AutoScale(new Rectangle(x, y, width, height), 100);

            // Draws with line width 1 and section text off; the font height argument is passed
            // straight through.
            global.Draw(ref graphics, x, y, width, height, altezzaFont, false, 1, false, true);
        }

        /// <summary>
        /// Convenience overload that sets only the line width; the layer filter is null, font
        /// height is 2, and debug, section text, multilayer, inch-fraction and alternative-sight
        /// options are all false.
        /// </summary>
        public void DrawDXFProfileDirectly(Graphics graphics, int x, int y, int width, int height, String dxfFile, bool orientation, bool leftRight, bool upDown, double rotate, int lineWidth)
        {
            DrawDXFProfileDirectly(graphics, x, y, width, height, dxfFile, orientation, leftRight, upDown, rotate, null, 2, false, lineWidth, false, false,false,false);
        }

        /// <summary>
        /// Loads the file through DXFCache with all reading options, then draws it scaled into a
        /// millimetre box at x,y. The box is converted to pixels, outlined, and the entities are
        /// mirrored, rotated, given new limits, auto-scaled and drawn with the requested line width
        /// and section-text flag.
        /// </summary>
        public void DrawDXFProfileDirectly(Graphics graphics, int x, int y, int width, int height, String dxfFile, bool orientation, bool leftRight, bool upDown, double rotate, String LayerNames = null, double altezzaFont = 2, Boolean debug = false, int lineWidth = 1,bool sectiontext = false,bool isMultilay = false, bool isInchFract = false,bool mustUseAltSight =false)
        {
            double ppx = (double)graphics.DpiX;  //pixel per pollice
            double ppy = (double)graphics.DpiY;

            C1.C1Preview.Unit widthUnit = new C1.C1Preview.Unit(width, C1.C1Preview.UnitTypeEnum.Mm);
            C1.C1Preview.Unit heightUnit = new C1.C1Preview.Unit(height, C1.C1Preview.UnitTypeEnum.Mm);

            // Millimetre size to pixels: the inch value from the C1 unit conversion times the
            // surface DPI. For example, 25.4 mm at 300 DPI gives 300 pixels.
            double RwidthW = ((float)widthUnit.ConvertUnit(C1.C1Preview.UnitTypeEnum.Inch)) * ppx;      //larghezza dell'immagine in lunita schermo (pixel)
            double RheightW = ((float)heightUnit.ConvertUnit(C1.C1Preview.UnitTypeEnum.Inch)) * ppy;

            if (debug)
            {
                graphics.DrawRectangle(new Pen(Color.Red, 2f), new Rectangle(x, y, (int)RwidthW, (int)RheightW));
            }
            else
            {
                graphics.DrawRectangle(new Pen(Color.White, 1f), new Rectangle(x, y, (int)RwidthW, (int)RheightW));
            }

            // The multilayer, inch-fraction and alternative-sight options reach the reader through
            // the cache, which controls layer selection and how numeric dimension text is
            // formatted.
            TentitiesList EntitiesList = DXFCache.GetDXFObject(dxfFile, orientation, LayerNames,isMultilay,isInchFract, mustUseAltSight);

            width = (int)RwidthW;
            height = (int)RheightW;

            if (dxfFile == "" || (dxfFile == null))
            {

                EntitiesList.Draw(ref graphics, x, y, width, height, altezzaFont,false,1,false,true);
            }

            if (leftRight)
            {
                EntitiesList.Mirror(TEntitiesListMirroring.HMIRROR);
            }
            if (upDown)
            {
                EntitiesList.Mirror(TEntitiesListMirroring.VMIRROR);
            }
            if (rotate > 0)
            {
                EntitiesList.Rotate(rotate, "", true, false, -1, -1);
            }

            EntitiesList.GetLimits(""); //Layer

            // Scaling must follow GetLimits, because it fits the extents just computed into the
            // pixel rectangle.
            EntitiesList.AutoScale(new Rectangle(x,y,width,height), 100);

           // The final draw passes the caller's line width and section-text flag.
           EntitiesList.Draw(ref graphics, x, y, width, height, altezzaFont,false,lineWidth,sectiontext,true);
        }

        /// <summary>Legge un profilo DXF e ne aggiunge le entità a EL.</summary>
        ///
        /// <param name="FileName">			The file.</param>
        /// <param name="isCripted">	Non usato: il file viene sempre letto in chiaro.</param>
        /// <param name="ForceLayerName">  Forza il layername delle entità lette.</param>
        /// <param name="LayerFilter">	A filter specifying the layer.</param>
        ///
        /// <returns>   0 If no error, -1 otherwise. </returns>
        public int ReadDXFProfile(String FileName = "", Boolean isCripted = false, String ForceLayerName = "", String LayerFilter = "", bool ApplyCS = false, bool isMultilay = false, bool isInchFract = false, bool mustUseAltSight = false)
        {
            // Ret starts at 1 and drops to 0 only once the file is opened. A code line with no
            // value line after it sets it back to 1. That stops entity assembly for the rest of
            // the loop and skips the GetLimits and coordinate-system step at the end.
            int Ret = 1;
            // Value returned to the caller; it becomes -1 only when EL ends up empty and the
            // placeholder text is written, whatever Ret holds.
            int RetDXF = 0;
            StreamReader filereader;
            // Entity type currently being collected. NONE means value lines are ignored until the
            // next entity keyword.
            TEntityTypeEnum id = TEntityTypeEnum.NONE;
            string data;
            // Set to 1 by a group code 0. LINE, ARC, CIRCLE and TEXT are added to EL only while it
            // is positive.
            int flag = 0;
            // Value of group 70 read under a POLYLINE. Only a value of exactly 1 makes SEQEND
            // close the outline back to its first vertex.
            int polyline_flag = 0;
            // Number of vertices seen in the current polyline. It picks out the first vertex and
            // is compared with 4 for the marker box.
            int NumberOfEntities = 0;
            // x1,y1 hold the group 10/20 point (centre for arcs and circles); x2,y2 hold group
            // 11/21 or the computed arc start; xc,yc keep the first vertex of a polyline.
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0, xc = 0, yc = 0, start = 0, end = 0;
            double radius = 0, chord = 0;
            // xp,yp and bulgep remember the previous vertex and its bulge, so each new vertex can
            // be joined to it; xpp,ypp hold the computed arc end point.
            double bulge = 0, xp = 0, yp = 0, xpp = 0, ypp = 0, bulgep = 0;
            // Counts the numeric codes parsed for the current entity plus its closing 0. VERTEX
            // uses it instead of flag to decide when a vertex is complete.
            int entity_flag = 0;
            int font_size = 35;
            int TextHAlignment_flag = 0, TextVAlignment_flag = 0;
            // Every TEXT read by this method gets height 3.5 (35 / 10); the file's group 40 for a
            // text goes into radius and is not used for the text.
            double double_font_size = Convert.ToDouble(font_size) / 10;
            int color = 0;
            // Multiplier taken from group 230. It is reset to 1 by LINE, ARC and CIRCLE keywords
            // and used only when an arc is built.
            double ExtrusionDirection_flag = 1;
            // False until a line equal to ENTITIES is seen; lines before that marker are only
            // checked for it.
            bool StartEntityReading = false;
            // Set only when the file does not exist. It chooses the "DXF MISS" placeholder instead
            // of "DXF ERROR".
            bool fileIsOpen = false;
            string entityLayer = "";
            string tag = "";
            string text = "";
            Vector v = new Vector();
            // Identity-built coordinate systems and the transform between them. They are used only
            // when ApplyCS is set and the forced layer has a local coordinate system.
            TCoordinateSystem CurrentLayerOldCoord = new TCoordinateSystem(0, 0, 1, 0, 0, 1);
            TCoordinateSystem CurrentLayerNewCoord = new TCoordinateSystem(0, 0, 1, 0, 0, 1);
            ROTOTRAS RT = new ROTOTRAS();
            string monoFontAltSeek = string.Empty;

            // The layer marker is set only when the alternative sight is not wanted; while
            // filtering, layers containing it are then removed.
            if (!mustUseAltSight)
                monoFontAltSeek = "_ALT_S";

            // A null or empty name returns -1 at once, before EL is touched, so no placeholder
            // text is added.
            if (FileName == null || FileName.Length == 0)
            {
                return -1;
            }
            else
            {
                if (File.Exists(FileName))
                {
                    isCripted = false;

                    // **** LETTURA DXF NON CRIPTATO
                    filereader = new StreamReader(FileName, Encoding.Default);
                    // The using block disposes the reader even when a number fails to parse and
                    // the exception leaves the method.
                    using (filereader)
                    {
                        Ret = 0;
                        // Peek returns -1 at end of stream, so each pass is sure to have at least
                        // one more line to read.
                        while (filereader.Peek() >= 0)
                        {
                            data = filereader.ReadLine();
                            // Group codes are often right-aligned with spaces, for example "  10";
                            // trimming lets them match the constants.
                            data = data.Trim();
                            // Blank lines are skipped here, so they never count as a code or a
                            // value.
                            if (data.Length > 0)
                            {
                                // Once the ENTITIES marker is seen, every later line goes through
                                // the entity state machine; entities in sections before it, such
                                // as BLOCKS, are never read.
                                if (StartEntityReading == true)
                                {
                                    //  qui cominciano le Entity
                                    // **** ENTITY LINE
                                    if (data == LINE_TAG)
                                    {
                                        // Each keyword resets the per-entity state (layer,
                                        // completion flags, extrusion, colour). Coordinates,
                                        // radius and angles are not reset, so an entity that omits
                                        // a code keeps the value from the previous entity.
                                        id = TEntityTypeEnum.LINE_ID;
                                        entityLayer = "";
                                        flag = entity_flag = 0;
                                        ExtrusionDirection_flag = 1;
                                        color = 0;
                                        continue;
                                    }

                                    // **** ENTITY ARC
                                    if (data == ARC_TAG)
                                    {
                                        // ARC keeps the same reset as LINE; its centre, radius and
                                        // start/end angles are collected and turned into end
                                        // points when the closing 0 arrives.
                                        id = TEntityTypeEnum.ARC_ID;
                                        entityLayer = "";
                                        flag = entity_flag = 0;
                                        ExtrusionDirection_flag = 1;
                                        color = 0;
                                        continue;
                                    }

                                    // **** ENTITY CIRCLE
                                    if (data == CIRCLE_TAG)
                                    {
                                        // CIRCLE needs only the centre (10/20) and radius (40); it
                                        // is later split into two half-circle arcs.
                                        id = TEntityTypeEnum.CIRCLE_ID;
                                        entityLayer = "";
                                        flag = entity_flag = 0;
                                        ExtrusionDirection_flag = 1;
                                        color = 0;
                                        continue;
                                    }

                                    // **** ENTITY POLYLINE
                                    if (data == POLYLINE_TAG)
                                    {
                                        // Starts a new polyline: vertex count, previous point,
                                        // previous bulge, closing flag and first point are
                                        // cleared. Layer and colour are cleared here and not on
                                        // VERTEX, so vertices keep the polyline's values unless
                                        // they carry their own group 8 or 62.
                                        id = TEntityTypeEnum.POLYLINE_ID;
                                        entityLayer = "";
                                        NumberOfEntities = 0;
                                        color = 0;
                                        xp = yp = bulgep = 0;
                                        polyline_flag = 0;
                                        xc = yc = 0;
                                        continue;
                                    }

                                    // **** ENTITY VERTEX (polyline)
                                    if (data == VERTEX_TAG)
                                    {
                                        // Each vertex resets only its bulge and completion
                                        // counters, so a vertex without group 42 is joined to the
                                        // next one by a straight segment.
                                        id = TEntityTypeEnum.VERTEX_ID;
                                        bulge = 0;
                                        flag = entity_flag = 0;
                                        continue;
                                    }

                                    // **** ENTITY SQEND (polyline)
                                    if (data == SEQEND_TAG)
                                    {
                                        // SEQEND ends the vertex run. A closed polyline gets one
                                        // more segment from the last vertex back to the first,
                                        // using the last vertex's bulge.
                                        if (polyline_flag == 1)
                                        {
                                            EL.Connect(xp, yp, xc, yc, bulgep, entityLayer);
                                            // A closed four-vertex polyline whose last colour read
                                            // was 123 also gets a BOX entity.
                                            if ((NumberOfEntities == 4) && (color == 123))
                                            {
                                                // crea un box per identificare il punto di riferimento
                                                TentitiesList BOX = new TentitiesList();

                                                // Assumes the four most recent entities in EL are
                                                // the sides just joined. EL must hold at least four
                                                // entities here, or ElementAt throws.
                                                TEntity EntityLast = EL.ElementAt<TEntity>(EL.Count - 1);
                                                TEntity EntityPenultimo = EL.ElementAt<TEntity>(EL.Count - 2);
                                                TEntity EntityTerzoUltimo = EL.ElementAt<TEntity>(EL.Count - 3);
                                                TEntity EntityQuartoUltimo = EL.ElementAt<TEntity>(EL.Count - 4);

                                                BOX.AddEntity(EntityLast, true);
                                                BOX.AddEntity(EntityPenultimo, true);
                                                BOX.AddEntity(EntityTerzoUltimo, true);
                                                BOX.AddEntity(EntityQuartoUltimo, true);

                                                // The BOX is added with the extents that the
                                                // temporary list BOX reports for the four sides, on
                                                // the polyline's layer and with its colour.
                                                EL.AddEntity(TEntityTypeEnum.BOX_ID, BOX.xmin, BOX.ymin, BOX.xmax, BOX.ymax, 0, 0, 0, "", entityLayer, false, 0, 0, color, 0, 0, 3.5, "");
                                            }
                                        }

                                        // After SEQEND no entity is active, so codes that follow
                                        // are skipped until the next keyword.
                                        id = TEntityTypeEnum.NONE;
                                        continue;
                                    }

                                    // **** ENTITY ATTDEF 
                                    if (data == ATTDEF_TAG)
                                    {
                                        // ATTDEF clears tag, so a stale tag from an earlier entity
                                        // cannot make it complete early.
                                        id = TEntityTypeEnum.ATTDEF_ID;
                                        entityLayer = "";
                                        tag = "";
                                        color = 0;
                                        flag = entity_flag = 0;
                                        continue;
                                    }

                                    // **** ENTITY TEXT
                                    if (data == TEXT_TAG)
                                    {
                                        // TEXT clears its string, rotation and both alignments; a
                                        // text with no group 1 is added with an empty string.
                                        id = TEntityTypeEnum.TEXT_ID;
                                        entityLayer = "";
                                        text = "";
                                        start = 0;
                                        TextHAlignment_flag = 0;
                                        TextVAlignment_flag = 0;
                                        color = 0;
                                        flag = entity_flag = 0;
                                        continue;
                                    }
                                    // Codes of keywords not handled here (for example INSERT) and
                                    // the SEQEND/ENDSEC lines themselves are passed over one line
                                    // at a time.
                                    if (id == TEntityTypeEnum.NONE)
                                    {
                                        continue;
                                    }

                                    //-----------
                                    // layer dell'entity
                                    if (data == LAYER_ID)
                                    {
                                        // Each handler reads the value line only if another line
                                        // exists; at end of file it sets Ret to 1 instead, which
                                        // ends assembly.
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            entityLayer = data;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // legge le coordinate x1 e la mette in variabile x1
                                    else if (data == X1_ID)
                                    {
                                        // Cleared before parsing, so a group 10 at the very end of
                                        // the file leaves x1 at 0 rather than the previous
                                        // entity's value.
                                        x1 = 0;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            // Only a sign and a decimal point are allowed with
                                            // invariant digits. Values such as "1.5E-3" or "12,5"
                                            // throw FormatException, which is not caught and
                                            // leaves the method.
                                            x1 = double.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            // Each parsed coordinate counts towards entity_flag; a
                                            // vertex needs three counts to be added.
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // legge le coordinate y1 e la mette in variabile y1
                                    else if (data == Y1_ID)
                                    {
                                        y1 = 0;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            y1 = double.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // legge le coordinate x2 e la mette in variabile x2
                                    else if (data == X2_ID)
                                    {
                                        x2 = 0;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            x2 = double.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // legge le coordinate y2 e la mette in variabile y2
                                    else if (data == Y2_ID)
                                    {
                                        y2 = 0;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            y2 = double.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // legge il raggio
                                    else if (data == R_ID)
                                    {
                                        // Group 40 is the radius for ARC and CIRCLE; for TEXT it
                                        // is read here as well, which is why TEXT height stays at
                                        // the fixed 3.5.
                                        radius = 0;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            radius = double.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // legge l'angolo di inizio in gradi
                                    else if (data == A1_ID)
                                    {
                                        // Group 50 is the arc's start angle; for TEXT the same
                                        // value is kept as the text rotation and stored in the
                                        // entity's R slot.
                                        start = 0;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            start = double.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // legge l'angolo di fine in gradi
                                    else if (data == A2_ID)
                                    {
                                        end = 0;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            end = double.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // Bulge
                                    else if (data == B_ID)
                                    {
                                        // The bulge belongs to the segment leaving this vertex. It
                                        // is saved as bulgep and used when the next vertex (or the
                                        // closing SEQEND) is joined.
                                        bulge = 0;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            bulge = double.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // flag della polyline
                                    else if (id == TEntityTypeEnum.POLYLINE_ID && data == FLAG_ID)
                                    {
                                        // Group 70 counts as the polyline flag only while the
                                        // POLYLINE header is active; under other entities it goes
                                        // to the generic branch and its value line is skipped.
                                        polyline_flag = 0;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            // Int32.Parse with these styles accepts "1" or "1.0";
                                            // any fractional part other than zeros throws
                                            // OverflowException.
                                            polyline_flag = Int32.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // title (ATTDEF)
                                    else if (data == ATTDEF_TAG_ID)
                                    {
                                        // Group 2 is stored for every entity type, but only the
                                        // ATTDEF case uses tag.
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            tag = data;

                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // value (TEXT)
                                    else if (data == TEXT_VALUE_ID)
                                    {
                                        // Group 1 fills text for any entity type; only the TEXT
                                        // case passes it on.
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            text = data;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // H. text alignment
                                    else if (data == TEXT_H_ALIGNMENT_ID)
                                    {
                                        // Set to 1 before parsing, so a code 72 with no value line
                                        // at end of file leaves 1.
                                        TextHAlignment_flag = 1;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            TextHAlignment_flag = Int32.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // V. text alignment
                                    else if (data == TEXT_V_ALIGNMENT_ID)
                                    {
                                        // Set to 2 before parsing, so a code 73 with no value line
                                        // at end of file leaves 2.
                                        TextVAlignment_flag = 2;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            TextVAlignment_flag = Int32.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // Normal vector for the entity
                                    else if (data == Z_EXTRUSION_DIR_ID)
                                    {
                                        // Only the Z part of the extrusion direction is read. A
                                        // value of -1 mirrors an arc in x, while any other value
                                        // scales the arc's x coordinates by that factor.
                                        ExtrusionDirection_flag = 1;
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            ExtrusionDirection_flag = Double.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            entity_flag++;
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    else if (data == COLOUR_NUMBER_ID)
                                    {
                                        // A colour that fails to parse, such as "BYLAYER", falls
                                        // back to 0 instead of ending the read.
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                            try
                                            {
                                                color = Int32.Parse(data, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                            }
                                            catch
                                            {
                                                color = 0;
                                            }
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    else if (data == LINE_TYPE_NAME_ID)
                                    {
                                        // The line type name is read so that its value line is not
                                        // taken for a group code, and is then discarded.
                                        if (filereader.Peek() >= 0)
                                        {
                                            data = filereader.ReadLine();
                                            data = data.Trim();
                                        }
                                        else
                                        {
                                            Ret = 1;
                                        }
                                    }

                                    // end of the entity - Identifica il fine dell'entity
                                    else if (data == END_ID)
                                    {
                                        // Group code 0 closes the current entity. Setting flag
                                        // lets the switch below add it in this same pass, before
                                        // the next line brings the new keyword.
                                        entity_flag++;
                                        flag = 1;
                                    }

                                    // ********** LEGGE IL VALORE DEI CODICI NON GESTITI
                                    else if (filereader.Peek() >= 0)
                                    {
                                        data = filereader.ReadLine();
                                        data = data.Trim();
                                    }
                                    else
                                    {
                                        Ret = 1;
                                    }

                                    // Once a value line has been missing, assembly stops; entities
                                    // still pending at that point are not added.
                                    if (Ret > 0)
                                    {
                                        continue;
                                    }

                                    // *********** ASSEMBLA LO STRING ************
                                    // *********** COMPLETE ENTITY ***************
                                    switch (id)
                                    {
                                        // *********** ENTITY LINE ***************					
                                        case TEntityTypeEnum.LINE_ID:
                                            // LINE, ARC, CIRCLE and TEXT wait for the group 0 that
                                            // ends them; until then codes only update the stored
                                            // values.
                                            if (flag <= 0)
                                            {
                                                break;
                                            }
                                            // Lines whose Vector.Distance result is not above 0.02
                                            // are dropped as degenerate; the entity state is
                                            // cleared either way.
                                            if (Vector.Distance((float)x1, (float)y1, (float)x2, (float)y2, PRECISION) > 0.020000)
                                                EL.AddEntity(TEntityTypeEnum.LINE_ID, x1, y1, x2, y2, 0, 0, 0, "", entityLayer, false, 0, 0, color, 0, 0, 3.5, "");
                                            id = TEntityTypeEnum.NONE;
                                            flag = 0;
                                            break;

                                        // *********** ENTITY ARC ****************
                                        case TEntityTypeEnum.ARC_ID:
                                            if (flag <= 0)
                                            {
                                                break;
                                            }
                                            // Arcs whose start and end angles match within
                                            // PRECISION (0.01) are dropped, since they would have
                                            // no sweep.
                                            if (MathUtility.Equal(start, end, PRECISION) == false)
                                            {
                                                // Both end points come from the vector of length
                                                // radius pointing along +x from the centre, turned
                                                // by the start and end angles. With start 0 the
                                                // start point is simply (x1 + radius, y1).
                                                v.MakeVector(x1, y1, x1 + radius, y1);
                                                v.Rotate(start);
                                                v.GetVertex(ref x2, ref y2);
                                                v.MakeVector(x1, y1, x1 + radius, y1);
                                                v.Rotate(end);
                                                v.GetVertex(ref xpp, ref ypp);

                                                // A negative extrusion Z mirrors the centre and both
                                                // end points in x; with -1 a centre at x = 5 becomes
                                                // -5.
                                                x1 = x1 * ExtrusionDirection_flag;
                                                x2 = x2 * ExtrusionDirection_flag;
                                                xpp = xpp * ExtrusionDirection_flag;

                                                // A reflection reverses the direction of travel, so
                                                // start and end are swapped so that the mirrored arc
                                                // still runs from its first to its second point.
                                                if (ExtrusionDirection_flag < 0)
                                                {
                                                    double temp;
                                                    temp = x2;
                                                    x2 = xpp;
                                                    xpp = temp;
                                                    temp = y2;
                                                    y2 = ypp;
                                                    ypp = temp;
                                                }

                                                // The chord between the two end points decides
                                                // whether the arc is kept as an arc.
                                                chord = Vector.Distance((float)xpp, (float)ypp, (float)x2, (float)y2, PRECISION);

                                                if (chord != 0)
                                                {
                                                    // Flat or tiny arcs become lines. With radius 500
                                                    // and chord 0.4 the ratio is 1250, which is not
                                                    // below 1000, so a line is added; a chord under 0.1
                                                    // also gives a line. A zero chord adds nothing.
                                                    if ((radius / chord) < 1000 && chord >= 0.1)
                                                    {
                                                        EL.AddEntity(TEntityTypeEnum.ARC_ID, x2, y2, xpp, ypp, x1, y1, radius, "", entityLayer, false, 0, 0, color, 0, 0, 3.5, "");
                                                    }
                                                    else
                                                    {
                                                        EL.AddEntity(TEntityTypeEnum.LINE_ID, x2, y2, xpp, ypp, 0, 0, 0, "", entityLayer, false, 0, 0, color, 0, 0, 3.5, "");
                                                    }
                                                }
                                            }
                                            
                                            id = TEntityTypeEnum.NONE;
                                            flag = 0;
                                            break;

                                        // *********** ENTITY CIRCLE *************
                                        case TEntityTypeEnum.CIRCLE_ID:
                                            if (flag <= 0)
                                            {
                                                break;
                                            }
                                            // A circle is stored as two half-circle arcs through
                                            // the points on its horizontal diameter; with centre
                                            // (0,0) and radius 5 they run from (5,0) to (-5,0) and
                                            // back.
                                            EL.AddEntity(TEntityTypeEnum.ARC_ID, x1 + radius, y1, x1 - radius, y1, x1, y1, radius, "", entityLayer, false, 0, 0, color, 0, 0, 3.5, "");
                                            EL.AddEntity(TEntityTypeEnum.ARC_ID, x1 - radius, y1, x1 + radius, y1, x1, y1, radius, "", entityLayer, false, 0, 0, color, 0, 0, 3.5, "");
                                            if (color == 123)
                                            {
                                                // Circles of colour 123 also get an FCIRCLE entity
                                                // with the same centre and radius.
                                                EL.AddEntity(TEntityTypeEnum.FCIRCLE_ID, 0, 0, 0, 0, x1, y1, radius, "", entityLayer, false, 0, 0, color, 0, 0, 3.5, "");
                                            }
                                            
                                            id = TEntityTypeEnum.NONE;
                                            flag = 0;
                                            break;

                                        // *********** ENTITY POLYLINE ***********					
                                        case TEntityTypeEnum.VERTEX_ID:
                                            // A vertex is taken once three counts have built up.
                                            // With codes 10, 20 and 42 it is added when the 42 is
                                            // read; with only 10 and 20 it waits for the closing
                                            // 0, because group 30 is not counted.
                                            if (entity_flag < 3)
                                            {
                                                break;
                                            }
                                            // Each vertex after the first is joined from the
                                            // previous vertex with the previous vertex's bulge;
                                            // the first vertex is only remembered as the closing
                                            // point.
                                            if (NumberOfEntities != 0)
                                            {
                                                EL.Connect(xp, yp, x1, y1, bulgep, entityLayer);
                                            }
                                            else
                                            {
                                                xc = x1;
                                                yc = y1;
                                            }
                                            xp = x1;
                                            yp = y1;
                                            bulgep = bulge;
                                            NumberOfEntities++;
                                            id = TEntityTypeEnum.NONE;
                                            flag = 0;
                                            break;

                                        // *********** LAST ENTITY ATTDEF ********
                                        case TEntityTypeEnum.ATTDEF_ID:
                                            // ATTDEF does not wait for group 0. It is added in the
                                            // same pass that reads a non-empty group 2, so its
                                            // group 10/20 point must come before the tag in the
                                            // file.
                                            if (tag == "")
                                            {
                                                break;
                                            }
                                            // scrive in EL l'attributo			
                                            EL.AddEntity(TEntityTypeEnum.ATTDEF_ID, x1, y1, 0, 0, 0, 0, 0, tag, entityLayer, false, 0, 0, color, 0, 0, 3.5, "");
                                            id = TEntityTypeEnum.NONE;
                                            flag = 0;
                                            break;

                                        // *********** ENTITY TEXT *************
                                        case TEntityTypeEnum.TEXT_ID:
                                            if (flag <= 0)
                                            {
                                                break;
                                            }
                                            double number;
                                            var style = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol;
                                            // TryParse with thousands and currency styles decides
                                            // whether the text is a number; only numbers can be
                                            // converted below.
                                            bool isNumber = Double.TryParse(text, style, CultureInfo.InvariantCulture, out number);
                                            if (isNumber && isInchFract)
                                            {
                                                // Conversion applies to text on layers containing
                                                // "QUOTE", or on "_DIM" layers when the file name
                                                // contains "_SECT". The text is converted from
                                                // millimetres with
                                                // MeasurementUnits.ConvertMMtoInchFract, passing
                                                // 0.0625 as its last argument.
                                                if (entityLayer.Contains("QUOTE") || (entityLayer.Contains("_DIM") && FileName.Contains("_SECT")))
                                                {
                                                    text = MeasurementUnits.ConvertMMtoInchFract(Convert.ToDecimal(Convert.ToDouble(text, CultureInfo.InvariantCulture)), false, 0.0625m);
                                                }
                                            }
                                            // The text goes in at its insertion point with its
                                            // rotation in the R argument, its alignments and the
                                            // fixed height; the group 11/21 alignment point read
                                            // into x2,y2 is not passed on.
                                            EL.AddEntity(TEntityTypeEnum.TEXT_ID, x1, y1, 0, 0, 0, 0, start, text, entityLayer, false, TextHAlignment_flag, TextVAlignment_flag, color, 0, 0, double_font_size, "");
                                            id = TEntityTypeEnum.NONE;
                                            flag = 0;
                                            break;

                                        default:
                                            break;
                                    }
                                    // Every code line handled inside the ENTITIES section ends
                                    // here, so the marker test below applies only before the
                                    // section starts.
                                    continue;
                                }
                                else
                                {
                                    // Reading starts on the first trimmed line equal to ENTITIES,
                                    // which normally follows the group 2 code of that SECTION.
                                    if (data == ENTITIES_TAG)
                                    {
                                        StartEntityReading = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The file does not exist, so nothing is parsed and the empty-list check below
                    // writes "DXF MISS".
                    fileIsOpen = true;
                }

                // Se il caricamento è stato errato scrive DXF ERROR (o DXF MISS se il file manca)
                if (EL.EnumEntities() == 0)
                {
                    // lancia error
                    EL.ClearEntities();
                    // When EnumEntities reports none, EL is emptied and a single placeholder text
                    // is created at the origin, so callers always get something to draw.
                    if (fileIsOpen == true)
                    {
                        EL.CreateText(0, 0, "DXF MISS", "0");
                    }
                    else
                    {
                        EL.CreateText(0, 0, "DXF ERROR", "0");
                    }
                    Ret = 1;
                    // -1 is the only error result the caller sees; Ret set here also stops the
                    // GetLimits and coordinate-system step below.
                    RetDXF = -1;
                }
                if (EL.EntitiesNumber > 0)
                {
                    // Filtering and renaming run only when a layer filter or a forced layer name
                    // is given, and they cover every entity in EL, including ones from earlier
                    // reads.
                    if (LayerFilter != "" || ForceLayerName != "")
                    {
                        // Entities to remove are collected first and deleted after the loop, so EL
                        // is not changed while it is being enumerated.
                        ArrayList itemsToDelete = new ArrayList();

                        foreach (TEntity entity in EL)
                        {
                            if (LayerFilter != "")
                            {
                                // Layers containing the alternative-sight marker are removed. The
                                // same entity can still be collected again by a later branch.
                                if (!mustUseAltSight && entity.Layer.Contains(monoFontAltSeek))
                                    itemsToDelete.Add(entity);

                                if (isMultilay)
                                {
                                    // In multilayer mode the number of underscores in a layer name
                                    // marks its depth, and the forced layer name is never applied.
                                    int count = entity.Layer.Count(c => c == '_');
                                    // A filter containing "_0" keeps only layers with at most one
                                    // underscore: "PRO_0" stays and "PRO_A_B" goes.
                                    if (LayerFilter.Contains("_0"))
                                    {
                                        if (count > 1)
                                        {
                                            itemsToDelete.Add(entity);
                                        }
                                    }
                                    else
                                    {
                                        // Any other multilayer filter keeps a layer only if it
                                        // ends with the filter and has two or more underscores.
                                        // With filter "_B", "PRO_A_B" stays and "PRO_B" goes.
                                        if (!entity.Layer.EndsWith(LayerFilter) || count < 2)
                                        {
                                            itemsToDelete.Add(entity);
                                        }
                                    }
                                }
                                else if (LayerFilter.Contains("_SECT_") && entity.Layer.Contains("_SECT_"))
                                {
                                    // When both the filter and the layer name contain "_SECT_",
                                    // only an exact name match is kept (and renamed if asked);
                                    // every other section layer is removed.
                                    if (LayerFilter.Length <= entity.Layer.Length && entity.Layer == LayerFilter)
                                    {
                                        if (ForceLayerName != "")
                                        {
                                            entity.Layer = ForceLayerName;
                                        }
                                    }
                                    else
                                    {
                                        itemsToDelete.Add(entity);
                                    }
                                }
                                else if (LayerFilter.Length <= entity.Layer.Length && entity.Layer.Substring(0, LayerFilter.Length) == LayerFilter)
                                {
                                    // The layer starts with the filter text (for example filter
                                    // "PRO" keeps "PROFILE"), so the entity is kept and renamed if
                                    // a forced name was given.
                                    if (ForceLayerName != "")
                                    {
                                        entity.Layer = ForceLayerName;
                                    }
                                }
                                else
                                {
                                    // The layer is shorter than the filter or does not start with
                                    // it, so the entity is removed.
                                    itemsToDelete.Add(entity);
                                }
                            }
                            else
                            {
                                // With no layer filter every entity is kept, and all of them take
                                // the forced layer name.
                                if (ForceLayerName != "")
                                {
                                    entity.Layer = ForceLayerName;
                                }
                            }
                        }

                        // Removal happens only after enumeration has finished.
                        foreach (TEntity entityToDelete in itemsToDelete)
                        {
                            EL.DeleteEntity(entityToDelete);
                        }
                    }
                }

                // Limits and reorientation are skipped when the read stopped on a missing value
                // line or the list had to be replaced by the placeholder.
                if (Ret == 0)
                {
                    // Extents are recomputed for the whole list after filtering, so they match
                    // only the entities that remain.
                    EL.GetLimits("");
                    if (ApplyCS && EL.GetLocalCoordinateSystem(ref CurrentLayerOldCoord, ForceLayerName) == true)
                    {
                        // RT gets the transform between the layer's own coordinate system and the
                        // identity-built one, and OrientAndMove applies it to the forced layer's
                        // entities only.
                        CurrentLayerNewCoord.GetRotoTras(ref RT, CurrentLayerOldCoord);
                        EL.OrientAndMove(RT, ForceLayerName);
                    }
                }
            }
            // 0 for any file that leaves EL non-empty, even if the read stopped early; -1 only
            // when the placeholder was written.
            return RetDXF;
        }

        /// <summary>
        /// Reads the file named in filename into EL with the same code/value state machine as
        /// ReadDXFProfile, but with fewer features. Colours are read and discarded, so entities get
        /// colour 0; TEXT takes its height from group 40; there are no marker boxes, filled
        /// circles, layer filters or reorientation.
        /// </summary>
        public void ReadDXF()
        {
            // Ret is set only to 1 in this method.
            int Ret = 1;
            TEntityTypeEnum id = TEntityTypeEnum.NONE;
            int flag = 0;
            int polyline_flag = 0;
            int NumberOfEntities = 0;
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0, xc = 0, yc = 0, start = 0, end = 0, radius = 0, chord = 0, xp = 0, yp = 0, xpp = 0, ypp = 0;
            double bulge = 0, bulgep = 0;
            int entity_flag = 0;
            int TextHAlignment_flag = 0, TextVAlignment_flag = 0;
            // TEXT height starts at 3.5 and is not reset by the TEXT keyword, so a text without
            // group 40 keeps the height of the previous text.
            double double_font_size = 3.5;
            // Starts at 0 but is set to 1 by LINE, ARC and CIRCLE before any arc can be built, so
            // arcs are not collapsed onto x = 0 unless group 230 says so.
            double ExtrusionDirection_flag = 0;
            bool StartEntityReading = false;
            string entityLayer = "";
            string tag = "";
            string data = "";
            Vector v = new Vector();
            
            // The single-argument StreamReader uses UTF-8 with byte-order-mark detection, while
            // ReadDXFProfile reads with Encoding.Default.
            using (StreamReader filereader = new StreamReader(filename))
            {
                while (filereader.Peek() >= 0)
                {
                    string outString = filereader.ReadLine();
                    outString = outString.Trim();
                    // Unlike ReadDXFProfile, blank lines are not skipped before this test.
                    if (StartEntityReading == true)
                    {
                        //  qui cominciano le Entity
                        // **** ENTITY LINE
                        if (outString == LINE_TAG)
                        {
                            id = TEntityTypeEnum.LINE_ID;
                            entityLayer = "";
                            flag = entity_flag = 0;
                            ExtrusionDirection_flag = 1;
                            continue;
                        }

                        // **** ENTITY ARC
                        if (outString == ARC_TAG)
                        {
                            id = TEntityTypeEnum.ARC_ID;
                            entityLayer = "";
                            flag = entity_flag = 0;
                            ExtrusionDirection_flag = 1;
                            continue;
                        }

                        // **** ENTITY CIRCLE
                        if (outString == CIRCLE_TAG)
                        {
                            id = TEntityTypeEnum.CIRCLE_ID;
                            entityLayer = "";
                            flag = entity_flag = 0;
                            ExtrusionDirection_flag = 1;
                            continue;
                        }

                        // **** ENTITY POLYLINE
                        if (outString == POLYLINE_TAG)
                        {
                            // The polyline header resets the vertex run and the closing point;
                            // layer comes from the POLYLINE record unless a vertex carries group
                            // 8.
                            id = TEntityTypeEnum.POLYLINE_ID;
                            entityLayer = "";
                            NumberOfEntities = 0;
                            xp = yp = bulgep = 0;
                            polyline_flag = 0;
                            xc = yc = 0;
                            continue;
                        }

                        // **** ENTITY VERTEX (polyline)
                        if (outString == VERTEX_TAG)
                        {
                            id = TEntityTypeEnum.VERTEX_ID;
                            bulge = 0;
                            flag = entity_flag = 0;
                            continue;
                        }

                        // **** ENTITY SQEND (polyline)
                        if (outString == SEQEND_TAG)
                        {
                            // Only a polyline flag of exactly 1 is closed back to its first
                            // vertex, with the last vertex's bulge.
                            if (polyline_flag == 1)
                            {
                                EL.Connect(xp, yp, xc, yc, bulgep, entityLayer);
                            }
                            id = TEntityTypeEnum.NONE;
                            continue;
                        }

                        // **** ENTITY ATTDEF 
                        if (outString == ATTDEF_TAG)
                        {
                            id = TEntityTypeEnum.ATTDEF_ID;
                            entityLayer = "";
                            tag = "";
                            flag = entity_flag = 0;
                            continue;
                        }

                        // **** ENTITY TEXT
                        if (outString == TEXT_TAG)
                        {
                            id = TEntityTypeEnum.TEXT_ID;
                            entityLayer = "";
                            // data is reused here as the text string, so it is cleared for each
                            // TEXT.
                            data = "";
                            start = 0;
                            flag = entity_flag = 0;
                            TextHAlignment_flag = 0;
                            TextVAlignment_flag = 0;
                            continue;
                        }
                        if (id == TEntityTypeEnum.NONE) continue;

                        //-----------
                        // layer dell'entity
                        if (outString == LAYER_ID)
                        {
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                entityLayer = outString;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // legge le coordinate x1 e la mette in variabile x1
                        else if (outString == X1_ID)
                        {
                            x1 = 0;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                x1 = double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                entity_flag++;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // legge le coordinate y1 e la mette in variabile y1
                        else if (outString == Y1_ID)
                        {
                            y1 = 0;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                y1 = double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                entity_flag++;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // legge le coordinate x2 e la mette in variabile x2
                        else if (outString == X2_ID)
                        {
                            x2 = 0;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                x2 = double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                entity_flag++;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // legge le coordinate y2 e la mette in variabile y2
                        else if (outString == Y2_ID)
                        {
                            y2 = 0;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                y2 = double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                entity_flag++;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // legge il raggio (o l'altezza del testo)
                        else if (outString == R_ID)
                        {
                            // For TEXT, group 40 sets the font height instead of the radius and is
                            // not counted in entity_flag.
                            if (id == TEntityTypeEnum.TEXT_ID)
                            {
                                if (filereader.Peek() >= 0)
                                {
                                    outString = filereader.ReadLine();
                                    outString = outString.Trim();
                                    double_font_size = double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                }
                                else
                                {
                                    Ret = 1;
                                }
                            }
                            else
                            {
                                radius = 0;
                                if (filereader.Peek() >= 0)
                                {
                                    outString = filereader.ReadLine();
                                    outString = outString.Trim();
                                    radius = double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                    entity_flag++;
                                }
                                else
                                {
                                    Ret = 1;
                                }
                            }
                        }

                        // legge l'angolo di inizio in gradi
                        else if (outString == A1_ID)
                        {
                            start = 0;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                start = double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                entity_flag++;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // legge l'angolo di fine in gradi
                        else if (outString == A2_ID)
                        {
                            end = 0;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                end = double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                entity_flag++;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // Bulge
                        else if (outString == B_ID)
                        {
                            bulge = 0;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                bulge = double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                entity_flag++;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // flag della polyline
                        else if (id == TEntityTypeEnum.POLYLINE_ID && outString == FLAG_ID)
                        {
                            polyline_flag = 0;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                polyline_flag = Int32.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                entity_flag++;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // title (ATTDEF)
                        else if (outString == ATTDEF_TAG_ID)
                        {
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                tag = outString;

                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // value (TEXT)
                        else if (outString == TEXT_VALUE_ID)
                        {
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                data = outString;

                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // H. text alignment
                        else if (outString == TEXT_H_ALIGNMENT_ID)
                        {
                            TextHAlignment_flag = 1;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                TextHAlignment_flag = Int32.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // V. text alignment
                        else if (outString == TEXT_V_ALIGNMENT_ID)
                        {
                            TextVAlignment_flag = 2;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                TextVAlignment_flag = Int32.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // Normal vector for the entity
                        else if (outString == Z_EXTRUSION_DIR_ID)
                        {
                            ExtrusionDirection_flag = 1;
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                                ExtrusionDirection_flag = Double.Parse(outString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                entity_flag++;
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        else if (outString == LINE_TYPE_NAME_ID)
                        {
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        else if (outString == COLOUR_NUMBER_ID)
                        {
                            // The colour value line is consumed and dropped, so every entity from
                            // this reader has colour 0.
                            if (filereader.Peek() >= 0)
                            {
                                outString = filereader.ReadLine();
                                outString = outString.Trim();
                            }
                            else
                            {
                                Ret = 1;
                            }
                        }

                        // end of the entity - Identifica il fine dell'entity
                        else if (outString == END_ID)
                        {
                            entity_flag++;
                            flag = 1;
                        }

                        // ********** LEGGE IL VALORE DEI CODICI NON GESTITI
                        else if (filereader.Peek() >= 0)
                        {
                            outString = filereader.ReadLine();
                            outString = outString.Trim();
                        }
                        else
                        {
                            Ret = 1;
                        }

                        if (Ret <= 0)
                        {
                            continue;
                        }

                        // *********** ASSEMBLA LO STRING ************
                        // *********** COMPLETE ENTITY ***************
                        switch (id)
                        {
                            // *********** ENTITY LINE ***************					
                            case TEntityTypeEnum.LINE_ID:
                                if (flag <= 0)
                                {
                                    break;
                                }
                                // Same length threshold as ReadDXFProfile, but the line is added
                                // with colour 0.
                                if (Vector.Distance((float)x1, (float)y1, (float)x2, (float)y2, PRECISION) > 0.020000)
                                    EL.AddEntity(TEntityTypeEnum.LINE_ID, x1, y1, x2, y2, 0, 0, 0, "", entityLayer, false, 0, 0, 0, 0, 0, 3.5, "");
                                id = TEntityTypeEnum.NONE;
                                flag = 0;
                                break;

                            // *********** ENTITY ARC ****************
                            case TEntityTypeEnum.ARC_ID:
                                if (flag <= 0)
                                {
                                    break;
                                }

                                // Same arc reconstruction as ReadDXFProfile: end points from the
                                // centre, radius and angles, mirroring and swapping for a negative
                                // extrusion, and a line instead of an arc when the chord is under
                                // 0.1 or radius/chord is 1000 or more.
                                if (MathUtility.Equal(start, end, PRECISION) == false)
                                {
                                    v.MakeVector(x1, y1, x1 + radius, y1);
                                    v.Rotate(start);
                                    v.GetVertex(ref x2, ref y2);
                                    v.MakeVector(x1, y1, x1 + radius, y1);
                                    v.Rotate(end);
                                    v.GetVertex(ref xpp, ref ypp);

                                    x1 = x1 * ExtrusionDirection_flag;
                                    x2 = x2 * ExtrusionDirection_flag;
                                    xpp = xpp * ExtrusionDirection_flag;

                                    if (ExtrusionDirection_flag < 0)
                                    {
                                        double temp;
                                        temp = x2;
                                        x2 = xpp;
                                        xpp = temp;
                                        temp = y2;
                                        y2 = ypp;
                                        ypp = temp;
                                    }

                                    chord = Vector.Distance((float)xpp, (float)ypp, (float)x2, (float)y2, PRECISION);

                                    if (chord != 0)
                                    {
                                        if ((radius / chord) < 1000 && chord >= 0.1)
                                        {
                                            EL.AddEntity(TEntityTypeEnum.ARC_ID, x2, y2, xpp, ypp, x1, y1, radius, "", entityLayer, false, 0, 0, 0, 0, 0, 3.5, "");
                                        }
                                        else
                                        {
                                            EL.AddEntity(TEntityTypeEnum.LINE_ID, x2, y2, xpp, ypp, 0, 0, 0, "", entityLayer, false, 0, 0, 0, 0, 0, 3.5, "");
                                        }
                                    }
                                }
                                id = TEntityTypeEnum.NONE;
                                flag = 0;
                                break;

                            // *********** ENTITY CIRCLE *************
                            case TEntityTypeEnum.CIRCLE_ID:
                                if (flag <= 0)
                                {
                                    break;
                                }
                                // The circle is split into the same two half arcs, without the
                                // extra FCIRCLE entity.
                                EL.AddEntity(TEntityTypeEnum.ARC_ID, x1 + radius, y1, x1 - radius, y1, x1, y1, radius, "", entityLayer, false, 0, 0, 0, 0, 0, 3.5, "");
                                EL.AddEntity(TEntityTypeEnum.ARC_ID, x1 - radius, y1, x1 + radius, y1, x1, y1, radius, "", entityLayer, false, 0, 0, 0, 0, 0, 3.5, "");

                                id = TEntityTypeEnum.NONE;
                                flag = 0;
                                break;

                            // *********** ENTITY POLYLINE ***********					
                            case TEntityTypeEnum.VERTEX_ID:
                                // The vertex rule matches ReadDXFProfile: three counted codes (for
                                // example 10, 20 and the closing 0) are needed before the vertex
                                // is joined.
                                if (entity_flag < 3)
                                {
                                    break;
                                }
                                if (NumberOfEntities != 0)
                                {
                                    EL.Connect(xp, yp, x1, y1, bulgep, entityLayer);
                                }
                                else
                                {
                                    xc = x1;
                                    yc = y1;
                                }
                                xp = x1;
                                yp = y1;
                                bulgep = bulge;
                                NumberOfEntities++;
                                id = TEntityTypeEnum.NONE;
                                flag = 0;
                                break;

                            // *********** ENTITY ATTDEF ********
                            case TEntityTypeEnum.ATTDEF_ID:
                                // ATTDEF is added as soon as a non-empty group 2 tag is read, with
                                // the point read so far.
                                if (tag == "")
                                {
                                    break;
                                }
                                // scrive in EL l'attributo			
                                EL.AddEntity(TEntityTypeEnum.ATTDEF_ID, x1, y1, 0, 0, 0, 0, 0, tag, entityLayer, false, 0, 0, 0, 0, 0, 3.5, "");
                                id = TEntityTypeEnum.NONE;
                                flag = 0;
                                break;

                            // *********** ENTITY TEXT *************
                            case TEntityTypeEnum.TEXT_ID:
                                if (flag <= 0)
                                {
                                    break;
                                }

                                // Unlike ReadDXFProfile, the text's height comes from group 40 (or
                                // the previous text's height) and no inch conversion is done.
                                EL.AddEntity(TEntityTypeEnum.TEXT_ID, x1, y1, 0, 0, 0, 0, start, data, entityLayer, false, TextHAlignment_flag, TextVAlignment_flag, 0, 0, 0, double_font_size, "");
                                id = TEntityTypeEnum.NONE;
                                flag = 0;
                                break;

                            default:
                                break;
                        }
                        continue;
                    }
                    else
                    {
                        if (outString == ENTITIES_TAG)
                        {
                            StartEntityReading = true;
                        }
                    }
                }
            }

            // Se il caricamento è stato errato scrive DXF ERROR
            if (EL.EnumEntities() == 0)
            {
                // lancia error
                EL.Clear();
                // An empty result becomes a single "DXF ERROR" text at the origin; earlier
                // contents of EL are cleared along with it.
                EL.CreateText(0, 0, "DXF ERROR", "0");
            }
        }

        /// <summary>
        /// Reports whether another handle holds the file open. It tries an exclusive read/write
        /// open, and only a sharing or lock violation counts as locked; a missing file gives
        /// another IO error code and so returns false.
        /// </summary>
        public bool IsFileLocked(string filePath)
        {
            try
            {
                // Prova ad aprire il file in modalità esclusiva per vedere se è in uso
                using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    // Se si riesce ad aprire il file, non è bloccato da un altro processo
                }
            }
            catch (IOException ex)
            {
                // Se riceviamo un errore di tipo IOException, controlliamo il codice HRESULT
                // per identificare se è un SHARING_VIOLATION o un LOCK_VIOLATION
                int errorCode = Marshal.GetHRForException(ex) & 0xFFFF;
                // The low 16 bits of the HRESULT are the Win32 error code; other IO errors, such
                // as file not found, return false. Exceptions that are not IOException, such as
                // UnauthorizedAccessException, are not caught.
                return errorCode == 32 || errorCode == 33;  // 32: SHARING_VIOLATION, 33: LOCK_VIOLATION
            }

            // Se non ci sono errori, il file non è bloccato
            return false;
        }

        /// <summary>
        /// Writes LINE, ARC, ATTDEF and TEXT entities as DXF text. Entities without a block name go
        /// straight into the ENTITIES section, while consecutive entities that share a block name
        /// are buffered as a block definition. The file ends with an INSERT at the origin for each
        /// block, ENDSEC, the buffered BLOCKS section and EOF. Other entity types are skipped.
        /// </summary>
        public void WriteDXF(string FileName, ref TentitiesList EntitiesList,
            string ForceLayerName = null, bool WriteAttributes = true, bool MakeBlock = false, string BlockName = null, 
            string OnlyLayer = null, bool Append = true, bool FiltrEntityTxt = true, double TextHeight = 0)
        {
            FileStream fs = null;
            if (Append)
            {
                // Append mode positions the stream at the end of an existing file, so more
                // entities can be added after an earlier write.
                fs = File.Open(FileName, FileMode.Append);
            }
            else
            {
                fs = File.Open(FileName, FileMode.Create);
            }

            if (fs != null)
            {
                string outString = "";
                int i = 0;

                // The SECTION/ENTITIES header is written only when the file is empty and MakeBlock
                // is false, so appending to a non-empty file adds no second header.
                if (MakeBlock == false && fs.Length == 0)
                {
                    outString = "0\n";
                    outString += "SECTION\n";
                    outString += "2\n";
                    outString += "ENTITIES\n";
                    byte[] b = Encoding.ASCII.GetBytes(outString);
                    fs.Write(b, 0, b.Length);
                }

                // blocks lists every block opened, in order, for the INSERT lines; block buffers
                // the whole BLOCKS section text until the end.
                List<string> blocks = new List<string>();
                bool first = true;
                string block = "";
                bool InBlock = false;
                string blockName = "";
                int k;

                try
                {
                    for (k = 0; k < EntitiesList.EntitiesNumber; k++)
                    {
                        TEntity e = EntitiesList.ElementAt<TEntity>(k);

                        // The first entity with a block name opens the BLOCKS section (once,
                        // through first) and a BLOCK record carrying that entity's layer and name.
                        if (!InBlock && e.BlockName != "" && e.BlockName != null)
                        {
                            if (first)
                            {
                                first = false;
                                block += "0\n";
                                block += "SECTION\n";
                                block += "2\n";
                                block += "BLOCKS\n";
                            }
                            InBlock = true;
                            blockName = e.BlockName;
                            blocks.Add(blockName);

                            block += "0\n";
                            block += "BLOCK\n";
                            block += "8\n";
                            block += e.Layer + "\n";
                            block += "2\n";
                            block += e.BlockName + "\n";
                        }
                        // A change of block name ends the open block. If the new entity has its
                        // own name, a new block starts at once; a name seen earlier is opened and
                        // listed again. For the sequence A(B1), B(B1), C(no block), A and B form
                        // block B1, and C is written directly.
                        if (InBlock && blockName != e.BlockName)
                        {
                            InBlock = false;
                            block += "0\n";
                            block += "ENDBLK\n";

                            if (e.BlockName != "" && e.BlockName != null)
                            {
                                InBlock = true;
                                block += "0\n";
                                block += "BLOCK\n";
                                block += "8\n";
                                block += e.Layer + "\n";
                                block += "2\n";
                                block += e.BlockName + "\n";
                                blockName = e.BlockName;
                                blocks.Add(blockName);
                            }
                        }

                        // Only entities on OnlyLayer are written when it is set; block records are
                        // still opened and closed for entities that are filtered out.
                        if (OnlyLayer == null || e.Layer == OnlyLayer)
                        {
                            // The forced layer name is assigned to the entity in the list before
                            // it is written.
                            if (ForceLayerName != null)
                                e.Layer = ForceLayerName;

                            int colorNumber = 0;
                            // Internal colour indices 0 to 10 are mapped to the numbers written
                            // under group 62; any other value is written as 0.
                            switch (e.Color)
                            {
                                case 0:
                                    colorNumber = 0;
                                    break;
                                case 1:
                                    colorNumber = 8;
                                    break;
                                case 2:
                                    colorNumber = 9;
                                    break;
                                case 3:
                                    colorNumber = 7;
                                    break;
                                case 4:
                                    colorNumber = 2;
                                    break;
                                case 5:
                                    colorNumber = 5;
                                    break;
                                case 6:
                                    colorNumber = 150;
                                    break;
                                case 7:
                                    colorNumber = 3;
                                    break;
                                case 8:
                                    colorNumber = 1;
                                    break;
                                case 9:
                                    colorNumber = 6;
                                    break;
                                case 10:
                                    colorNumber = 0;
                                    break;
                                default:
                                    colorNumber = 0;
                                    break;
                            }

                            string s = "";
                            switch (e.ID)
                            {
                                case TEntityTypeEnum.LINE_ID:
                                    // HEADER
                                    outString = "0\n";
                                    outString += "LINE\n";
                                    outString += "8\n";
                                    outString += e.Layer + "\n";
                                    outString += "62\n";
                                    outString += colorNumber.ToString() + "\n";

                                    // COORDINATE
                                    outString += "10\n";
                                    // Numbers are formatted with the current culture and then any
                                    // comma is turned into a point, so 12,5 under a comma-decimal
                                    // culture is written as 12.5.
                                    s = e.X1 + "\n";
                                    s = s.Replace(",", ".");
                                    outString += s;

                                    outString += "20\n";
                                    s = e.Y1 + "\n";
                                    s = s.Replace(",", ".");
                                    outString += s;

                                    outString += "30\n";
                                    outString += "0.0\n";

                                    outString += "11\n";
                                    s = e.X2 + "\n";
                                    s = s.Replace(",", ".");
                                    outString += s;

                                    outString += "21\n";
                                    s = e.Y2 + "\n";
                                    s = s.Replace(",", ".");
                                    outString += s;

                                    outString += "31\n";
                                    outString += "0.0\n";

                                    // WRITE

                                    if (InBlock)
                                    {
                                        block += outString;
                                    }
                                    else
                                    {
                                        byte[] b = Encoding.ASCII.GetBytes(outString);
                                        fs.Write(b, 0, b.Length);
                                    }
                                    break;

                                case TEntityTypeEnum.ARC_ID:
                                    // HEADER
                                    Vector v = new Vector();
                                    // Start and end angles are measured from the centre to the
                                    // stored end points. ReadDXFProfile and ReadDXF rebuild the
                                    // same end points from these angles and the radius.
                                    v.MakeVector(e.Xc, e.Yc, e.X1, e.Y1);
                                    double start = v.GetAngleInDegree();
                                    v.MakeVector(e.Xc, e.Yc, e.X2, e.Y2);
                                    double end = v.GetAngleInDegree();

                                    outString = "0\n";
                                    outString += "ARC\n";
                                    outString += "8\n";
                                    outString += e.Layer + "\n";
                                    outString += "62\n";
                                    outString += colorNumber.ToString() + "\n";

                                    // COORDINATE
                                    outString += "10\n";
                                    s = e.Xc + "\n";
                                    s = s.Replace(",", ".");
                                    outString += s;

                                    outString += "20\n";
                                    s = e.Yc + "\n";
                                    s = s.Replace(",", ".");
                                    outString += s;

                                    outString += "30\n";
                                    outString += "0.0\n";

                                    outString += "40\n";
                                    s = e.R + "\n";
                                    s = s.Replace(",", ".");
                                    outString += s;

                                    outString += "50\n";
                                    // Angles use invariant formatting directly, so no comma
                                    // replacement is needed.
                                    outString += start.ToString(CultureInfo.InvariantCulture) + "\n";
                                    outString += "51\n";
                                    outString += end.ToString(CultureInfo.InvariantCulture) + "\n";

                                    // WRITE

                                    if (InBlock)
                                    {
                                        block += outString;
                                    }
                                    else
                                    {
                                        byte[] b = Encoding.ASCII.GetBytes(outString);
                                        fs.Write(b, 0, b.Length);
                                    }
                                    break;

                                case TEntityTypeEnum.ATTDEF_ID:
                                    // With WriteAttributes false, ATTDEF entities are skipped
                                    // entirely.
                                    if (WriteAttributes)
                                    {
                                        // HEADER
                                        outString = "0\n";
                                        outString += "ATTDEF\n";
                                        outString += "8\n";
                                        outString += e.Layer + "\n";
                                        outString += "62\n";
                                        outString += colorNumber.ToString() + "\n";

                                        // COORDINATE
                                        outString += "10\n";
                                        s = (e.X1) + "\n";
                                        s = s.Replace(",", ".");
                                        outString += s;

                                        outString += "20\n";
                                        s = e.Y1 + "\n";
                                        s = s.Replace(",", ".");
                                        outString += s;

                                        outString += "30\n";
                                        outString += "0.0\n";

                                        outString += "40\n";
                                        outString += string.Format(CultureInfo.InvariantCulture, "{0:0.0}", i);
                                        outString += "\n";

                                        // Groups 1 and 3 are written with empty values.
                                        outString += "1\n";
                                        outString += "\n";

                                        outString += "3\n";
                                        outString += "\n";

                                        outString += "2\n";
                                        // The tag goes under group 2; when FiltrEntityTxt is set,
                                        // the CAMPLUS_TAG marker is written as an empty tag.
                                        outString += (FiltrEntityTxt && e.Text == CAMPLUS_TAG) ? "" : e.Text;
                                        outString += "\n";

                                        outString += "70\n";
                                        outString += "0\n";

                                        // WRITE

                                        if (InBlock)
                                        {
                                            block += outString;
                                        }
                                        else
                                        {
                                            byte[] b = Encoding.ASCII.GetBytes(outString);
                                            fs.Write(b, 0, b.Length);
                                        }
                                    }
                                    break;

                                case TEntityTypeEnum.TEXT_ID:
                                    // HEADER
                                    outString = "0\n";
                                    outString += "TEXT\n";
                                    outString += "8\n";
                                    outString += e.Layer + "\n";
                                    outString += "62\n";
                                    outString += colorNumber.ToString() + "\n";

                                    // COORDINATE
                                    outString += "10\n";
                                    s = (e.X1) + "\n";
                                    s = s.Replace(",", ".");
                                    outString += s;

                                    outString += "20\n";
                                    s = e.Y1 + "\n";
                                    s = s.Replace(",", ".");
                                    outString += s;

                                    outString += "30\n";
                                    outString += "0.0\n";

                                    outString += "40\n";
                                    // A non-zero TextHeight argument overrides every text's own
                                    // height; both are written with one decimal.
                                    if (TextHeight != 0)
                                        outString += string.Format(CultureInfo.InvariantCulture, "{0:0.0}", TextHeight);
                                    else
                                        outString += string.Format(CultureInfo.InvariantCulture, "{0:0.0}", e.TextHeight);
                                    outString += "\n";

                                    outString += "50\n";
                                    // The text rotation is kept in the entity's R field (where the
                                    // readers store group 50) and is written back as group 50.
                                    outString += string.Format(CultureInfo.InvariantCulture, "{0:0.0}", e.R);
                                    outString += "\n";

                                    outString += "1\n";
                                    outString += (FiltrEntityTxt && e.Text == CAMPLUS_TAG) ? "" : e.Text;
                                    // Without attributes, everything from the last '|' in the text
                                    // being built is dropped, so "NAME|A1|B2" is written as
                                    // "NAME|A1".
                                    if (!WriteAttributes)
                                    {
                                        int lastAttributeIndex = outString.LastIndexOf('|');
                                        if (lastAttributeIndex != -1)
                                            outString = outString.Substring(0, lastAttributeIndex);
                                    }
                                    outString += "\n";

                                    // Alignment codes and a second point are written only for
                                    // non-default alignment. Fit alignment takes the point from
                                    // X2/Y2; every other alignment repeats the insertion point.
                                    if ((e.HTextAlignment != THA_LEFT) || (e.VTextAlignment != TVA_BASELINE))
                                    {
                                        outString += "72\n";
                                        outString += e.HTextAlignment + "\n";
                                        outString += "73\n";
                                        outString += e.VTextAlignment + "\n";
                                        outString += "11\n"; 
                                        if (e.HTextAlignment == THA_FIT)
                                        {
                                            s = (e.X2) + "\n";
                                            s = s.Replace(",", ".");
                                            outString += s;
                                        }
                                        else
                                        {
                                            s = (e.X1) + "\n";
                                            s = s.Replace(",", ".");
                                            outString += s;
                                        }

                                        outString += "21\n";
                                        if (e.HTextAlignment == THA_FIT)
                                        {
                                            s = e.Y2 + "\n";
                                            s = s.Replace(",", ".");
                                            outString += s;
                                        }
                                        else
                                        {
                                            s = e.Y1 + "\n";
                                            s = s.Replace(",", ".");
                                            outString += s;
                                        }

                                        outString += "31\n";
                                        outString += "0.0\n";
                                    }

                                    // WRITE

                                    if (InBlock)
                                    {
                                        block += outString;
                                    }
                                    else
                                    {
                                        byte[] b = Encoding.ASCII.GetBytes(outString);
                                        fs.Write(b, 0, b.Length);
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The stream is closed before the exception is rethrown; anything already
                    // written stays in the file, without the closing ENDSEC and EOF.
                    fs.Close();
                    throw;

                }

                // If any block was opened, the last one is closed and the BLOCKS section gets its
                // ENDSEC.
                if (!first)
                {
                    if (InBlock)
                    {
                        block += "0\n";
                        block += "ENDBLK\n";
                    }

                    block += "0\n";
                    block += "ENDSEC\n";
                }

                outString = "";
                // Each block is placed once per time it was opened, at 0,0,0.
                if (blocks.Count > 0)
                {
                    foreach (String s in blocks)
                    {
                        outString += "0\n";
                        outString += "INSERT\n";
                        outString += "2\n";
                        outString += s + "\n";

                        outString += "10\n";
                        outString += "0.0\n";
                        outString += "20\n";
                        outString += "0.0\n";
                        outString += "30\n";
                        outString += "0.0\n";
                    }
                }

                // This ENDSEC closes the ENTITIES section, so the BLOCKS section written after it
                // follows the entities rather than coming before them.
                outString += "0\n";
                outString += "ENDSEC\n";

                if (block != "" && block != null)
                {
                    outString += block;
                }

                outString += "0\n";
                outString += "EOF\n";

                // The ending is written as ASCII, so characters outside ASCII in layer names or
                // texts come out as '?'.
                byte[] data = Encoding.ASCII.GetBytes(outString);
                fs.Write(data, 0, data.Length);

                fs.Close();
            }
        }

        /// <summary>
        /// Looks up a bar-length line in the profile DXF at DxfPath/serie/code.dxf. It returns the
        /// second comma-separated field after the colon, or an empty string when there is no single
        /// matching line or the line contains the old marker.
        /// </summary>
        public string ReadAlternativeCodeBarLenFromDxf(string barlen, string serie, string code)
        {
            String retVal = string.Empty;

            string dxfDir = FPProIni.System.DxfPath;
            // Path.Combine joins the configured DXF folder, the series subfolder and code plus
            // ".dxf".
            string fileName = Path.Combine(dxfDir, serie, code + ".dxf");

            try
            {
                if (!File.Exists(fileName))
                {
                    Exception ex = new Exception(FppTranslatorMsg.GetValue("FILE_NON_TROVATO_2") + ": " + fileName);
                }
                else
                {
                    string[] strml = File.ReadAllLines(fileName);

                    string blStr = string.Empty;

                    try
                    {
                        // Matches a line that starts with the short prefix and contains barlen
                        // anywhere. More than one match makes SingleOrDefault throw, which is
                        // caught and gives an empty result; no match gives null.
                        blStr = strml.SingleOrDefault(co => co.StartsWith(ALL_BAR_LENGTH_TAG) && co.Contains(barlen));
                    }
                    catch (Exception) { blStr = string.Empty; }

                    if (!string.IsNullOrEmpty(blStr))
                    {
                        // Lines carrying the old marker also start with the short prefix, so they
                        // are matched above and rejected here with an empty result.
                        if (blStr.Contains(OLD_BAR_LENGTH_TAG))
                        {
                            retVal = string.Empty;
                        }
                        else
                        {
                            // For "BL:6500,CODE2" with barlen "6500", the part after the first
                            // colon is "6500,CODE2" and its second field is "CODE2". A line
                            // without a colon or comma throws IndexOutOfRangeException, which is
                            // rethrown below.
                            retVal = blStr.Split(':')[1].Split(',')[1];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message starts with the
                // method name; the original exception object is not attached.
                throw new Exception("ReadAlternativeCodeBarLenFromDxf - " + ex.Message);
            }

            return retVal;
        }
    }
}
