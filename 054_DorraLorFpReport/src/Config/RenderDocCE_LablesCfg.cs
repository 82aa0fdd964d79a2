/*
 * Holds setting keys whose names mirror the fields of DocumentCePageCfg one for one and in the
 * same order, from CE_LABEL_ROW for CeLabelRow to CE_IMAGE for CeImage; each value equals its
 * constant name.
 */
namespace DorraLor.FpReport.Config
{
    public static class RenderDocCE_LablesCfg
    {
        public const string CE_LABEL_ROW = "CE_LABEL_ROW";
        public const string CE_LABEL_COL = "CE_LABEL_COL";
        public const string CE_LABEL_WIDTH = "CE_LABEL_WIDTH";
        public const string CE_LABEL_IMAGE_H = "CE_LABEL_IMAGE_H";
        public const string CE_LABEL_CIDENT_H = "CE_LABEL_CIDENT_H";
        public const string CE_LABEL_HEADER_H = "CE_LABEL_HEADER_H";
        public const string CE_LABEL_TESTS_H = "CE_LABEL_TESTS_H";
        public const string CE_LABEL_MID_COL = "CE_LABEL_MID_COL";
        public const string CE_FONT_SIZE = "CE_FONT_SIZE";
        public const string CE_ROW_HEIGHT = "CE_ROW_HEIGHT";
        public const string CE_TESTS_ROWS = "CE_TESTS_ROWS";
        public const string CE_LABEL_COMPACT_WIDTH = "CE_LABEL_COMPACT_WIDTH";
        public const string CE_LABEL_COMPACT_HEIGHT = "CE_LABEL_COMPACT_HEIGHT";
        public const string CE_MATRICOLE_MAX = "CE_MATRICOLE_MAX";
        /// <summary>
        /// IMAGE_NAMESPACE and CE_IMAGE match the names of the two string fields of
        /// DocumentCePageCfg; the others match integer fields.
        /// </summary>
        public const string IMAGE_NAMESPACE = "IMAGE_NAMESPACE";
        public const string CE_IMAGE = "CE_IMAGE";
    }
}
