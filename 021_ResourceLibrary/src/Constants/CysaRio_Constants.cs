/*
 * Shared layout and naming values: pixel sizes and offsets for the ANTA and BINARIO pieces in
 * horizontal (ORIZ) and vertical (VERT) layouts, with the maximum count of each, plus dialog, list
 * box and control dimensions. It also holds the default PRM file name, name prefixes for PRM and
 * IRD items, and the IRD file name patterns. The class has no methods or state beyond these
 * values.
 */
using System;

namespace ResourceLibrary.Constants
{
    public static class CysaRio_Constants
    {
        public const int PRMELEMS = 20;

        /// <summary>
        /// These Double constants use float literals, but every value is a whole number, so the
        /// float-to-double conversion keeps it exactly.
        /// </summary>
        public const Double ANTA_W_ORIZ = 75.0F;
        public const Double ANTA_H_ORIZ = 30.0F;
        public const Double ANTA_OFFSET_ORIZ = 10.0F;

        public const Double ANTA_W_VERT = 30.0F;
        public const Double ANTA_H_VERT = 75.0F;
        public const Double ANTA_OFFSET_VERT = 10.0F;

        public const Int32 ANTE_NUM_MAX_ORIZ = 8;
        public const Int32 ANTE_NUM_MAX_VERT = 3;


        public const Double BINARIO_W_ORIZ = 85.0F;
        public const Double BINARIO_H_ORIZ = 15.0F;
        public const Double BINARIO_OFFSET_ORIZ = 40.0F;

        public const Double BINARIO_W_VERT = 15.0F;
        public const Double BINARIO_H_VERT = 85.0F;
        public const Double OFFSET_BINARIO_VERT = 40.0F;

        public const Int32 BINARI_NUM_MAX_ORIZ = 5;
        public const Int32 BINARI_NUM_MAX_VERT = 3;


        /// <summary>
        /// These sizes are stored as text so that an entry can be either a number or "auto", as the
        /// VERT row height and several list box sizes are.
        /// </summary>
        public const string DIALOG_H_ROW_ORIZ = "420"; // (dimensioni definite da anta e binario)
        public const string DIALOG_W_COL_ORIZ = "540"; // (dimensioni definite da anta e binario)

        public const string DIALOG_H_ROW_VERT = "auto";// (dimensioni definite da anta e binario)
        public const string DIALOG_W_COL_VERT = "240";// (dimensioni definite da anta e binario)

        /// <summary>
        /// These tab sizes are numeric Doubles rather than text, so none of them can be "auto".
        /// </summary>
        public const Double DIALOG_H_ROW_ORIZ_TAB_2 = 250.0F;
        public const Double DIALOG_W_COL_ORIZ_TAB_2 = 200.0F;

        public const string LISTBOX_PRM_WIDTH_ORIZ = "auto";
        public const string LISTBOX_PRM_HEIGHT_ORIZ = "auto";

        public const string LISTBOX_IRD_WIDTH_ORIZ = "auto";
        public const string LISTBOX_IRD_HEIGHT_ORIZ = "180";

        public const Double DIALOG_H_ROW_VERT_TAB_2 = 380.0F;
        public const Double DIALOG_W_COL_VERT_TAB_2 = 320.0F;

        public const string LISTBOX_PRM_WIDTH_VERT = "180";
        public const string LISTBOX_PRM_HEIGHT_VERT = "260";

        public const string LISTBOX_IRD_WIDTH_VERT = "150";
        public const string LISTBOX_IRD_HEIGHT_VERT = "420";

        public const Double CONTROL_GEOMETRY_H = 100.0F;
        public const Double CONTROL_GEOMETRY_W = 100.0F; 

        public const Int32 CONTROL_GEOMETRY_WIDTH_SASH = 120;
        public const Int32 CONTROL_GEOMETRY_HEIGHT_SASH = 120;

        public const Int32 CONTROL_GEOMETRY_WIDTH_PRM = 50;
        public const Int32 CONTROL_GEOMETRY_HEIGHT_PRM = 80;

        public const Int32 CONTROL_GEOMETRY_WIDTH_HANDLE = 80;
        public const Int32 CONTROL_GEOMETRY_HEIGHT_HANDLE = 60;

        public const Int32 CONTROL_GEOMETRY_WIDTH_IRD = 70;
        public const Int32 CONTROL_GEOMETRY_HEIGHT_IRD = 80;

        public const Int32 CONTROL_GEOMETRY_WIDTH_IRD_EDITOR = 350;
        public const Int32 CONTROL_GEOMETRY_HEIGHT_IRD_EDITOR = 350;


        public const string PRM_DEFAULT_FILENAME = "DECOR-98.PRM";

        public const string PRM_NAME_IDENTIFIER_PREFIX = "Name_";
        public const string PRM_HANDLE_NAME_IDENTIFIER_PREFIX = "HandleName_";
        public const string SELECTED_PRM_NAME_IDENTIFIER_PREFIX = "SelName_";

        /// <summary>
        /// These are static fields rather than const, so they can be reassigned at run time and are
        /// read when used instead of being copied into the calling code at compile time.
        /// </summary>
        public static String IRD_NAME_IDENTIFIER_PREFIX = "IRDName_";
        public static String SELECTED_IRD_NAME_IDENTIFIER_PREFIX = "SelIRDName_";

        public const string ANTA_PREFIX_NAME = "Anta"; 

        /// <summary>
        /// This is a relative path with a Windows backslash separator, so the file it points to
        /// depends on the base directory used to resolve it.
        /// </summary>
        public const string XMLDATA_PRMFILES = "XmlData\\PRMFilesData.xml";
        /// <summary>
        /// This default name fits the CONST_TMP_SCORR_PREFIX pattern and ends with
        /// CONST_TMP_IRD_EXT.
        /// </summary>
        public static String DEFAULT_IRD_NAME = "SCORR-00.IRD";

        public static String CONST_TMP_IRD_EXT = ".IRD";
        /// <summary>
        /// The trailing * makes these prefixes wildcard patterns rather than literal names.
        /// </summary>
        public static String CONST_TMP_SCORR_PREFIX = "SCORR-*";
        public static String CONST_TMP_SCORR_VERTICAL_PREFIX = "SCORV-*";
    }
}
