/*
 * Holds the shared settings and plain data records for drawing facade profiles. A static class
 * supplies element codes, spacing and dimension values, colour ids, position and edge numbers and
 * layer-name strings. Mutable classes describe a profile (MntTrv) with its path vertices,
 * components, joints and fittings, and a component (MntTrvComponent) with its own joints, joint
 * identifiers and computed path. Each list is created empty in the owning constructor and grows
 * only through append methods. Fittings are wrapped with a colour id and layer names in the two
 * *_Data records. No method here draws, sorts or validates anything; the classes only store values
 * and copy fields.
 */
namespace NorreRex.ViewModel.FacXmlToDxf
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ResourceLibrary;
    using BrareRel;
    using FppTranslator;
    using System.Windows;
    using FppLogManager;

    /// <summary>
    /// Every member is a public static field, and most are neither const nor readonly, so any code
    /// can reassign them at runtime and the new value applies process-wide from then on. The const
    /// members are compiled into the code that uses them, so changing one needs callers rebuilt.
    /// </summary>
    public static class TornevioFacXMLInfoConst
    {
        //
        //DEBUG SETTINGS
        public static bool debugSingleElem = false;

        /// <summary>
        /// Two-value switch for name placement: 0 means down and 1 means up.
        /// </summary>
        public static int NAME_POSITION_DOWN = 0;
        public static int NAME_POSITION_UP = 1;
        ////
        ////profile properties
        ////
        public const int CM_DISTANZIALE = 8360;
        public const int CM_PRESSORE = 8370;
        public const int CM_CARTELLINA = 8380;
        ////
        public const int CM_MONTANTE = 8060;
        public const int CM_TRAVERSO = 8070;

        // Component groups and section types by element code: mullion, transom and spacer.
        public const int COMPONENT_GROUP_VERT_RULE = CM_MONTANTE;
        public const int COMPONENT_GROUP_HORIZ_MNT_TRV = CM_TRAVERSO;
        public const int COMPONENT_GROUP_SIDE_DIST = CM_DISTANZIALE;
        /// <summary>
        /// The type aliases reuse the same numbers as the groups, so 8060 equals both
        /// COMPONENT_GROUP_VERT_RULE and TYPE_UP_DOWN_M_TRV, and 8360 equals both
        /// COMPONENT_GROUP_SIDE_DIST and TYPE_MAIN_M_TRV; an int alone cannot tell which alias
        /// produced it.
        /// </summary>
        public const int TYPE_MAIN_M_TRV = CM_DISTANZIALE;
        public const int TYPE_LEFT_RIGHT_M_TRV = CM_TRAVERSO;
        public const int TYPE_UP_DOWN_M_TRV = CM_MONTANTE;

        /// <summary>
        /// Fittings of a facade joint: T-connector, sleeve and tube.
        /// </summary>
        public enum SNC_Type
        {
            /// <summary>
            /// Numbering starts at 1, so default(SNC_Type) is 0, which matches no named member; an
            /// uninitialised field of this type fails every equality test against the three values.
            /// </summary>
            TURUNCIO = 1,
            MANICOT = 2,
            TUBAZZIONE = 3,
        }

        ////
        public static double MINVALUE = Double.MinValue;
        
        //old settings for one view
        public static int QUOTEMNT = 640;
        public static int QUOTETRV = 200;
        public static int QUOTEDIST = 540;
        public static int QUOTEMEZZERIATRV = 350;
        public static int QUOTEGASKET = 240;

        // new multiView settings
        public static int QUOTEMNT_MULTIVIEWS = 380;
        /// <summary>
        /// Compared with the single-view set, only the mullion and mid-line values shrink (640 to
        /// 380 and 350 to 200) and the spacer value drops from 540 to 240, while the transom (200)
        /// and gasket (240) values stay the same.
        /// </summary>
        public static int QUOTETRV_MULTIVIEWS = 200;
        public static int QUOTEDIST_MULTIVIEWS = 240;
        public static int QUOTEMEZZERIATRV_MULTIVIEWS = 200;
        public static int QUOTEGASKET_MULTIVIEWS = 240;
        ////
        public static int FITTING_GASKET_POSITION_LEFT = 0;
        /// <summary>
        /// Gasket sides run left 0, top 1, right 2, bottom 3. This differs from the REF_EDGE_*
        /// order below, where 1 means left rather than top, so a value cannot be passed between the
        /// two sets without mapping.
        /// </summary>
        public static int FITTING_GASKET_POSITION_TOP = 1;
        public static int FITTING_GASKET_POSITION_RIGHT = 2;
        public static int FITTING_GASKET_POSITION_BOTTOM = 3;

        /// <summary>
        /// Colour ids run from 1 to 9 with no entry for 0, so an unset int colour field matches
        /// none of them.
        /// </summary>
        public static int COLOR_GRAY = 1;
        public static int COLOR_LIGHT_GRAY = 2;
        public static int COLOR_WHITE = 3;
        public static int COLOR_YELLOW = 4;
        public static int COLOR_CYAN = 5;
        public static int COLOR_BLUE = 6;
        public static int COLOR_GREEN = 7;
        public static int COLOR_RED = 8;
        public static int COLOR_MAGENTA = 9;
        //
        public static int QUOTE_ARROW_SIZE = 8;
        //
        // flag for not showing component in original position, but still keeping the join
        public static int SHOW_ORIGINAL_POSITION_OBL = 0;

        // show quote traverso thickness on montante's dxf
        public static int SHOW_QUOTE_TRV_ON_MNT = 1;

        // show quote traverso mezzeria thickness on montante's dxf
        public static int SHOW_QUOTE_TRV_MEZZERIA_ON_MNT = 1;

        // show quote mnt and trv thickness on composed's dxf
        public static int SHOW_QUOTE_MNTTRV_COMP = 1;

        // show quote gasket on facade's dxf
        public static int SHOW_QUOTE_GASKET = 1;

        // show quote dist thickness on composed's dxf
        public static int SHOW_QUOTE_DIST_COMP = 1;

        // show trv piece on montante's drawing
        public static int SHOW_TRV_PIECE_ON_MNT = 1;
        ////
        public static int TRV_POSITION_LEFT = 0;
        /// <summary>
        /// Transom and mullion positions share one 0 to 3 range, so a single int can hold any of
        /// the four without clashing.
        /// </summary>
        public static int TRV_POSITION_RIGHT = 1;
        public static int MNT_POSITION_TOP = 2;
        public static int MNT_POSITION_BOTTOM = 3;

        #region AR_5046

        /// <summary>
        /// Multi-view drawing is on by default; the _MULTIVIEWS quote values and the spacing values
        /// in this region are the ones tied to that mode.
        /// </summary>
        public static bool DRAW_MULTI_VIEW = true;
        //
        // spaziatura fra le 3 viste originali in edit storage mode
        // edit storage! view of facade : angoli superiori/inferiori / composto chiusura in reference sx
        // edit storage! view of facade : angoli superiori/inferiori / composto chiusura in reference dx
        // edit storage! view of facade : angoli superiori/inferiori / composto mnttrv
        //
        // per evitare sovrapposizioni fra le viste

        public static int VIEW_SPACE_1 = QUOTEMNT_MULTIVIEWS + 140;
        /// <summary>
        /// Static fields initialise in declaration order, so VIEW_SPACE_1 reads QUOTEMNT_MULTIVIEWS
        /// as 380 and becomes 520, VIEW_SPACE_2 becomes 1560 and VIEW_SPACE_DIST becomes 1040.
        /// These are computed once when the type first initialises, so later changes to
        /// QUOTEMNT_MULTIVIEWS do not move them. Declaring these above their sources would make
        /// them read 0.
        /// </summary>
        public static int VIEW_SPACE_2 = VIEW_SPACE_1 * 3;

        // spaziatura fra la vista della facciata 
        // e la vista del composto mnttrv in caso siano presenti trattamenti e/o inne
        // per la vista del lato dx e sx del facade 
        public static int VIEW_SPACE_DIST = VIEW_SPACE_1 * 2;

        // gap per l'info sui trattamenti sulle viste
        public static int DXF_GAP_IN_VIEW = 40;

        //
        public static int SPACE_GASKET = 60;

        // lateral space between a plan view and a lateral view from around the plan view
        public static int DXF_TEXT_LATERAL_VIEW_GAP = 40;
        // 
        public static int REF_EDGE_TOP = 0;
        /// <summary>
        /// Reference edges run clockwise from top: top 0, left 1, bottom 2, right 3.
        /// </summary>
        public static int REF_EDGE_LEFT = 1;
        public static int REF_EDGE_BOTTOM = 2;
        public static int REF_EDGE_RIGHT = 3;

        // spaziatura fra le viste
        // spaziatura fra la vista della facciata 
        // e la vista del composto componente in caso siano presenti trattamenti e/o inne
        // per la vista del top del facade
        public static int DXF_PROFILE_DISTANCE = 28;
        //
        // spaziatura fra le viste
        // spaziatura fra la vista della facciata 
        // e la vista del composto componente in caso siano presenti trattamenti e/o inne
        // quando le viste si sovrappongono
        public static int DXF_PROFILE_DISTANCE_WHEN_OVERLYING = 6;
        #endregion
        //////
        //////

        //
        // layers identifiers
        //
        public static string PROFILEVIEW = "PROFILEVIEW";
        /// <summary>
        /// Layer identifiers are plain string fields, so any comparison against a layer name
        /// depends on these exact literals and on no code reassigning them.
        /// </summary>
        public static string MAINVIEW = "MAINVIEW";
        public static string LATERALVIEW = "LATERALVIEW";


        ////
        // legend layer flags
        public static string LAYER_LEGEND_NELEM = "LEGEND_NELEM";
        public static string LAYER_LEGEND_UNIQUEID = "LEGEND_UNIQUEID";
        //
        // to manage new release legend on trattamenti 
        public static string LAYER_LEGEND_COMPOSTO = "LEGEND_COMPOSED_CODE_TRATT";
        public static string LAYER_LEGEND_COMPOSTO_DXF = "LEGEND_COMPOSED_CODE_TRATT_DXF";
        public static string LAYER_LEGEND_COMPONENT = "LEGEND_COMPONENT_CODE_TRAT";
        public static string LAYER_LEGEND_COMPONENT_DXF = "LEGEND_COMPONENT_CODE_TRAT_DXF";
        public static string LAYER_LEGEND_DIST = "LEGEND_DIST";
        public static string LAYER_LEGEND_FIXINGS = "LEGEND_FIXINGS";
        public static string LAYER_LEGEND_GASKETS = "LEGEND_GASKETS";
        public static string LAYER_LEGEND_SUPERCOMPID = "LEGEND_SUPERCOMPID";
        public static string LAYER_LEGEND_DIST_DXF = "LEGEND_DIST_DXF";
        public static string LAYER_LEGEND_CART = "LEGEND_CART";
        public static string LAYER_LEGEND_CART_DXF = "LEGEND_CART_DXF";
        public static string LAYER_LEGEND_PRESS = "LEGEND_PRESS";
        public static string LAYER_LEGEND_PRESS_DXF = "LEGEND_PRESS_DXF";
        /// <summary>
        /// These two strings are the prefixes of the numbered names below: "LEGEND_GEN_COMP_" plus
        /// "3" gives the value of LAYER_LEGEND_GENERAL_COMPONENT_3, and the _DXF_ prefix plus "3"
        /// gives LAYER_LEGEND_GENERAL_COMPONENT_DXF_3.
        /// </summary>
        public static string UNUSED_LAYER_LEGEND_GENERAL_COMPONENT_ = "LEGEND_GEN_COMP_";
        public static string UNUSED_LAYER_LEGEND_GENERAL_COMPONENT_DXF_ = "LEGEND_GEN_COMP_DXF_";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_1 = "LEGEND_GEN_COMP_1";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_DXF_1 = "LEGEND_GEN_COMP_DXF_1";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_2 = "LEGEND_GEN_COMP_2";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_DXF_2 = "LEGEND_GEN_COMP_DXF_2";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_3 = "LEGEND_GEN_COMP_3";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_DXF_3 = "LEGEND_GEN_COMP_DXF_3";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_4 = "LEGEND_GEN_COMP_4";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_DXF_4 = "LEGEND_GEN_COMP_DXF_4";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_5 = "LEGEND_GEN_COMP_5";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_DXF_5 = "LEGEND_GEN_COMP_DXF_5";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_6 = "LEGEND_GEN_COMP_6";
        public static string LAYER_LEGEND_GENERAL_COMPONENT_DXF_6 = "LEGEND_GEN_COMP_DXF_6";
        //
        ////
        //
        public static string LAYER_INFO_GRID = "INFO_GRID";
        public static string LAYER_SIGHT = "SIGHT";
        //
        public static string LAYER_PIECE_TYPE = "PIECE_TYPE";
    }
    /// <summary>
    /// A single 2D point used for profile and component paths. Because it is a class, adding the
    /// same instance to two lists shares it, and moving it changes both.
    /// </summary>
    public class MntTrvPathVertex
    {
        /// <summary>
        /// Public mutable coordinates with no validation; any double, including NaN, is accepted.
        /// </summary>
        public double m_x;
        public double m_y;
        public MntTrvPathVertex(double _x, double _y)
        {
            m_x = _x;
            m_y = _y;
        }
    }

    /// <summary>
    /// Groups a set of fixing fittings with the colour id and the layer names they are drawn with.
    /// </summary>
    public class Fixing_Fittings_Data
    {
        public List<Fixing_Fitting> m_Fittings;
        public int m_ColorId;
        public List<string> m_Layer;

        public Fixing_Fittings_Data(List<Fixing_Fitting> _Fittings, int _ColorId, List<string> _Layer)
        {
            // Both lists are copied into new lists, so later adds or removes on the caller's lists
            // do not reach this object. The Fixing_Fitting instances themselves are still shared.
            // A null list argument makes AddRange throw ArgumentNullException.
            m_Fittings = new List<Fixing_Fitting>();
            m_Fittings.AddRange(_Fittings);
            m_ColorId = _ColorId;
            m_Layer = new List<string>();
            m_Layer.AddRange(_Layer);
        }
    }

    /// <summary>
    /// Pairs one gasket fitting with its colour id and layer names.
    /// </summary>
    public class Gasket_Fittings_Data
    {
        public Fitting_Gasket m_Fitting;
        public int m_ColorId;
        public List<string> m_Layer;

        public Gasket_Fittings_Data(Fitting_Gasket _Fitting, int _ColorId, List<string> _Layer)
        {
            // The fitting is stored by reference, unlike the layer list below, which is copied.
            m_Fitting = _Fitting;
            m_ColorId = _ColorId;
            m_Layer = new List<string>();
            m_Layer.AddRange(_Layer);
        }
    }

    /// <summary>
    /// Keeps three identifier strings of a joint together; MntTrvComponent collects these through
    /// addComponentJointID.
    /// </summary>
    public class Component_Joint_Data
    {
        public string m_ID;
        public string m_NEW_ID;
        public string m_Compressed_ID;

        public Component_Joint_Data(string ID, string NEW_ID, string Compressed_ID)
        {
            m_ID = ID;
            m_NEW_ID = NEW_ID;
            m_Compressed_ID = Compressed_ID;
        }
    }

    /// <summary>
    /// Describes one fixing fitting: catalogue fields, the kit it belongs to, a type number, an
    /// amount and the contact guids it relates to.
    /// </summary>
    public class Fixing_Fitting
    {
        public string m_Brand;
        public string m_Serie;
        public string m_Code;
        public string m_Descr;

        public string m_FatherKitCode;
        public string m_CompiledDescr;

        public int m_FittingType;
        public double m_Amount;
        public List<string> m_ContactGuids;

        public Fixing_Fitting(string Brand, string Serie, string Code, string Descr, string FatherKitCode,
                    string CompiledDescr, int FittingType, double Amount, List<string> ContactGuids)
        {
            m_Brand = Brand;
            m_Serie = Serie;
            m_Code = Code;
            m_Descr = Descr;

            m_FatherKitCode = FatherKitCode;
            m_CompiledDescr = CompiledDescr;

            m_FittingType = FittingType;
            m_Amount = Amount;
            // The guid list is stored by reference, not copied, so the caller and this object see
            // the same list.
            m_ContactGuids = ContactGuids;
        }

        /// <summary>
        /// Copies every field of C into this existing instance rather than returning a new one.
        /// Strings are immutable, so sharing them is harmless, but m_ContactGuids ends up as the
        /// same list object in both instances.
        /// </summary>
        public void Clone(Fixing_Fitting C)
        {
            m_Brand = C.m_Brand;
            m_Serie = C.m_Serie;
            m_Code = C.m_Code;
            m_Descr = C.m_Descr;

            m_FatherKitCode = C.m_FatherKitCode;
            m_CompiledDescr = C.m_CompiledDescr;

            m_FittingType = C.m_FittingType;
            m_Amount = C.m_Amount;

            m_ContactGuids = C.m_ContactGuids;
        }
    }

    /// <summary>
    /// A gasket fitting: the same catalogue fields as Fixing_Fitting plus a begin point, an end
    /// point and a side position.
    /// </summary>
    public class Fitting_Gasket
    {
        public string m_Brand;
        public string m_Serie;
        public string m_Code;
        public string m_Descr;

        public string m_FatherKitCode;
        public string m_CompiledDescr;

        public int m_FittingType;
        public double m_Amount;

        public double m_x_begin;
        public double m_y_begin;
        public double m_x_end;
        public double m_y_end;
        public int m_position;

        public List<string> m_ContactGuids;

        public Fitting_Gasket(string Brand, string Serie, string Code, string Descr,
                        string FatherKitCode, string CompiledDescr,
                        int FittingType, double Amount,
                        double x_begin, double y_begin, double x_end, double y_end, List<string> ContactGuids)
        {
            m_Brand = Brand;
            m_Serie = Serie;
            m_Code = Code;
            m_Descr = Descr;

            m_FatherKitCode = FatherKitCode;
            m_CompiledDescr = CompiledDescr;

            m_FittingType = FittingType;
            m_Amount = Amount;

            m_x_begin = x_begin;
            m_y_begin = y_begin;

            m_x_end = x_end;
            m_y_end = y_end;
            m_ContactGuids = ContactGuids;
        }

        /// <summary>
        /// Copies every field of C into this instance, m_position included; as in Fixing_Fitting,
        /// the contact-guid list is shared, not duplicated.
        /// </summary>
        public void Clone(Fitting_Gasket C)
        {
            m_Brand = C.m_Brand;
            m_Serie = C.m_Serie;
            m_Code = C.m_Code;
            m_Descr = C.m_Descr;

            m_FatherKitCode = C.m_FatherKitCode;
            m_CompiledDescr = C.m_CompiledDescr;

            m_FittingType = C.m_FittingType;
            m_Amount = C.m_Amount;

            m_x_begin = C.m_x_begin;
            m_y_begin = C.m_y_begin;

            m_x_end = C.m_x_end;
            m_y_end = C.m_y_end;

            m_position = C.m_position;
            m_ContactGuids = C.m_ContactGuids;
        }
    }
    /// <summary>
    /// One component laid along a profile. It has size and offset values, surface-treatment codes
    /// for both faces, identifiers, contact references and X corrections. It also has its own joint
    /// lists and a computed path that is built after construction.
    /// </summary>
    public class MntTrvComponent
    {
        public string m_serie;
        public string m_code;
        public string m_DXFFile;
        public int m_type;
        public int m_direction;

        public double m_length;
        public double m_width;

        public double m_C;
        public double m_AI;
        public double m_AE;
        public double m_OffsetX;
        public double m_OffsetY;

        public bool m_subst;
        public bool m_isComponentJoint;
        // to manage components which start inside first component
        // and concatenated with vertex in place
        // this MntTrvComponent is created from a mntTrv coming from xmlreader
        // flag set when decoding file
        public bool m_componentJointComingFromMntTrv;

        /// <summary>
        /// Parallel lists: m_componentJointSize[i] is the size of the joint at m_componentJoint[i].
        /// Adding to only one of them breaks the pairing, so use addComponentJoint.
        /// </summary>
        public List<double> m_componentJoint;
        public List<double> m_componentJointSize;

        // to handle component joint when drawn starting from an additional rectangle
        // this rectangle can be drawn when
        // - it's the case of a deep mntTrv outside the composed of component not
        // starting from composec composedSuperComponent
        // or
        // - it's the case of a deep mntTrv inside a component
        public List<MntTrvPathVertex> m_pathComponentVertexComputed;

        public string m_TrattamentiExtType;
        public string m_TrattamentiExtCode;
        public string m_TrattamentiExtDescription;
        public string m_TrattamentiIntType;
        public string m_TrattamentiIntCode;
        public string m_TrattamentiIntDescription;

        //
        public string m_ID;
        public string m_NEW_ID;
        public string m_Compressed_ID;
        public List<Component_Joint_Data> m_componentJointIDs;

        public List<string> m_ContactGuids;
        public string m_ContactMNTTRV;
        public string m_ContactDIST;
        public string m_ContactPRESS;
        public string m_ContactCART;
        //
        public double m_XMINCorrection;
        public double m_XMAXCorrection;

        public List<MntTrvComponent> m_subComponents;

        public MntTrvComponent(string serie, string code, string DXFFile, int type, int direction,
                                double length, double width, double C, double AI, double AE,
                                double OffsetX, double OffsetY,
                                bool subst, bool isComponentJoint, double JointSize,
                                string trattamentiExtType, string trattamentiExtCode, string trattamentiExtDescription,
                                string trattamentiIntType, string trattamentiIntCode, string trattamentiIntDescription,
                                string ID, string NEW_ID, string Compressed_ID, List<string> ContactGuids,
                                string ContactMNTTRV,
                                string ContactDIST,
                                string ContactPRESS,
                                string ContactCART,
                                double XMINCorrection,
                                double XMAXCorrection)
        {
            m_serie = serie;
            m_code = code;
            m_DXFFile = DXFFile;
            m_type = type;
            m_direction = direction;
            m_length = length;
            m_width = width;
            m_C = C;
            m_AI = AI;
            m_AE = AE;
            //
            m_OffsetX = OffsetX;
            m_OffsetY = OffsetY;

            m_subst = subst;
            m_isComponentJoint = isComponentJoint;

            // The joint lists and the computed path start empty, so the add methods can append
            // without a null check.
            m_componentJoint = new List<double>();
            m_componentJointSize = new List<double>();
            m_componentJointIDs = new List<Component_Joint_Data>();

            m_pathComponentVertexComputed = new List<MntTrvPathVertex>();

            // [false/true] is here and not as other vars in xmlReader.cs must be explicited here
            // coming from the read of the xml component is false (default)
            // set to true in xmlReader.cs
            m_componentJointComingFromMntTrv = false;
            //
            m_TrattamentiExtType = trattamentiExtType;
            // The treatment strings and identifiers are stored as given; null or empty values are
            // kept without change.
            m_TrattamentiExtCode = trattamentiExtCode;
            m_TrattamentiExtDescription = trattamentiExtDescription;

            m_TrattamentiIntType = trattamentiIntType;
            m_TrattamentiIntCode = trattamentiIntCode;
            m_TrattamentiIntDescription = trattamentiIntDescription;
            //
            m_ID = ID;
            m_NEW_ID = NEW_ID;
            m_Compressed_ID = Compressed_ID;
            //
            m_ContactGuids = ContactGuids;
            m_ContactMNTTRV = ContactMNTTRV;
            m_ContactDIST = ContactDIST;
            m_ContactPRESS = ContactPRESS;
            m_ContactCART = ContactCART;
            //
            m_XMINCorrection = XMINCorrection;
            m_XMAXCorrection = XMAXCorrection;
        }

        /// <summary>
        /// Appends to both parallel lists in one step so their counts stay equal. For example,
        /// calls (100, 5) and then (250, 5) give joints [100, 250] and sizes [5, 5].
        /// </summary>
        public void addComponentJoint(double jointValue, double size)
        {
            m_componentJoint.Add(jointValue);
            m_componentJointSize.Add(size);
        }

        /// <summary>
        /// Appends without a duplicate check, so the same identifiers can be listed twice.
        /// </summary>
        public void addComponentJointID(Component_Joint_Data compjdata)
        {
            m_componentJointIDs.Add(compjdata);
        }

        /// <summary>
        /// Stores the caller's vertex instance itself, so later edits to it show in this path.
        /// </summary>
        public void addPathVertexComputed(MntTrvPathVertex vertexIn)
        {
            m_pathComponentVertexComputed.Add(vertexIn);
        }

        /// <summary>
        /// Builds a new vertex from the coordinates, so nothing outside this path refers to it.
        /// </summary>
        public void addPathVertexComputed(double _x, double _y)
        {
            MntTrvPathVertex m_pvertex = new MntTrvPathVertex(_x, _y);
            m_pathComponentVertexComputed.Add(m_pvertex);
        }
    }

    /// <summary>
    /// Job-level text fields, all strings including the date, set directly with no constructor
    /// logic.
    /// </summary>
    public class JobGenericInfo
    {
        public string JobName;
        public string Date;
        public string User;
        public string Customer;
        public string RagioneSocialeCantiere;
        public string LogoPath;
    }

    /// <summary>
    /// One profile of a facade. It holds the facade file and index it came from, its type, code,
    /// length and thickness, its bounding box, and two vertex paths. It also holds its components,
    /// its joints and the gasket and fixing fittings attached to it.
    /// </summary>
    public class MntTrv
    {
        public int m_idxJobItemFacade;
        public string m_facadeFileName;
        public int m_type;
        public string m_serie;
        public string m_code;
        public string m_DXFFile;
        public double m_length;
        public double m_thickness;
        public int m_direction;

        /// <summary>
        /// The bounding values are stored as passed; nothing checks that m_xmin is not greater than
        /// m_xmax.
        /// </summary>
        public double m_xmin;
        public double m_xmax;
        public double m_ymin;
        public double m_ymax;

        /// <summary>
        /// The as-read path and the computed path are separate lists, so filling one never changes
        /// the other.
        /// </summary>
        public List<MntTrvPathVertex> m_pathVertex;
        public List<MntTrvPathVertex> m_pathVertexComputed;
        public List<MntTrvComponent> m_components;
        //
        //
        public List<double> m_MntTrvJoint;
        public List<double> m_MntTrvJointSize;

        public List<Fitting_Gasket> m_fittingGasket;
        public List<Fixing_Fitting> m_fixingFittings;

        public string m_ID;
        public string m_NEW_ID;
        public string m_Compressed_ID;
        public string m_SC_ID;

        public MntTrv(string facadeFileName, int idxfacade, int type, string serie, string code, string DXFFile,
            double length, double thickness, int direction,
            double xmin, double xmax, double ymin, double ymax,
            string ID, string NEW_ID, string Compressed_ID)
        {
            m_facadeFileName = facadeFileName;
            m_idxJobItemFacade = idxfacade;
            m_type = type;
            m_serie = serie;
            m_code = code;
            m_DXFFile = DXFFile;
            m_length = length;
            m_thickness = thickness;
            m_direction = direction;
            m_xmin = xmin;
            m_xmax = xmax;
            m_ymin = ymin;
            m_ymax = ymax;
            // Every list is created empty here, so the add methods below can append straight away.
            m_pathVertex = new List<MntTrvPathVertex>();
            m_pathVertexComputed = new List<MntTrvPathVertex>();
            m_components = new List<MntTrvComponent>();
            //
            m_MntTrvJoint = new List<double>();
            m_MntTrvJointSize = new List<double>();

            m_fittingGasket = new List<Fitting_Gasket>();
            m_fixingFittings = new List<Fixing_Fitting>();

            m_ID = ID;
            m_NEW_ID = NEW_ID;
            m_Compressed_ID = Compressed_ID;
        }

        /// <summary>
        /// Builds a Fitting_Gasket from the arguments and appends it. The guid list is passed
        /// through by reference, and m_position is not among the arguments.
        /// </summary>
        public void addFittingGasket(string Brand, string Serie, string Code, string Descr,
                                string FatherKitCode, string CompiledDescr,
                                int FittingType, double Amount,
                                double x_begin, double y_begin, double x_end, double y_end, List<string> ContactGuids)
        {
            Fitting_Gasket e = new Fitting_Gasket(Brand, Serie, Code, Descr, FatherKitCode, CompiledDescr,
                FittingType, Amount, x_begin, y_begin, x_end, y_end, ContactGuids);
            m_fittingGasket.Add(e);
        }

        /// <summary>
        /// Builds a Fixing_Fitting from the arguments and appends it; the guid list is shared with
        /// the caller.
        /// </summary>
        public void addFixingFitting(string Brand, string Serie, string Code, string Descr,
                                string FatherKitCode, string CompiledDescr,
                                int FittingType, double Amount, List<string> ContactGuids)
        {
            Fixing_Fitting e = new Fixing_Fitting(Brand, Serie, Code, Descr, FatherKitCode, CompiledDescr,
                                                FittingType, Amount, ContactGuids);
            m_fixingFittings.Add(e);
        }

        /// <summary>
        /// Appends the given instance; it is shared, not copied.
        /// </summary>
        public void addPathVertex(MntTrvPathVertex vertexIn)
        {
            m_pathVertex.Add(vertexIn);
        }

        /// <summary>
        /// Creates a fresh vertex, so no other list holds it.
        /// </summary>
        public void addPathVertex(double _x, double _y)
        {
            MntTrvPathVertex m_pvertex = new MntTrvPathVertex(_x, _y);
            m_pathVertex.Add(m_pvertex);
        }

        /// <summary>
        /// Same as addPathVertex, but it fills the computed path instead of the as-read one.
        /// </summary>
        public void addPathVertexComputed(MntTrvPathVertex vertexIn)
        {
            m_pathVertexComputed.Add(vertexIn);
        }

        public void addPathVertexComputed(double _x, double _y)
        {
            MntTrvPathVertex m_pvertex = new MntTrvPathVertex(_x, _y);
            m_pathVertexComputed.Add(m_pvertex);
        }

        public void addComponent(MntTrvComponent componentIn)
        {
            m_components.Add(componentIn);
        }
        //
        //
        public void addComposedMntTrvJoint(double jointvalue)
        {
            // Appends in call order with no duplicate or range check, so values 10.0 then 25.0
            // give [10.0, 25.0].
            m_MntTrvJoint.Add(jointvalue);
        }
    }

    /// <summary>
    /// Grid summary for a set of facades: identifiers, a per-facade piece-count list, the facade
    /// names, the total piece count and the total length.
    /// </summary>
    public class FacGridInfo
    {
        public string NewCompressedID;
        public List<int> numPiecesPerFacade;
        public List<string> facade;
        public int piecesNumTot;
        public string CompressedID;

        // lunghezza totale della facciata
        public double length;

        /// <summary>
        /// The empty constructor leaves both lists null, the strings null and the numbers 0, so
        /// every field must be assigned before it is read.
        /// </summary>
        public FacGridInfo()
        {
        }
    }
}
