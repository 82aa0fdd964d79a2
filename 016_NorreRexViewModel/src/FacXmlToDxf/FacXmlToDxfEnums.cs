namespace NorreRex.ViewModel.FacXmlToDxf
{
    /// <summary>
    /// Element-type codes of the facade file as the drawing compares them: mullion (8060) and
    /// transom (8070), and their components (CM_* codes of TornevioFacXMLInfoConst).
    /// </summary>
    public static class TornevioFacXMLEnums
    {
        public enum MntOrTrv
        {
            Mnt = TornevioFacXMLInfoConst.CM_MONTANTE,
            Trv = TornevioFacXMLInfoConst.CM_TRAVERSO,
        }

        public enum ProfileType
        {
            MainSchema = 0,
            Campata = 1,
            Mnt = TornevioFacXMLInfoConst.CM_MONTANTE,
            Trv = TornevioFacXMLInfoConst.CM_TRAVERSO,
            Cartella = TornevioFacXMLInfoConst.CM_CARTELLINA,
        }
    }

    public static class FacConstants
    {
        /// <summary>
        /// Kinds of section component; the pressure plate and the cover cap carry their element
        /// codes.
        /// </summary>
        public enum CmpTypes
        {
            GENERIC = 0,
            SHELL = 1,
            FLANGE = 2,
            PRESS = TornevioFacXMLInfoConst.CM_PRESSORE,
            CARTRIDGE = TornevioFacXMLInfoConst.CM_CARTELLINA,
        }
    }

    /// <summary>
    /// Piece kind: a plain profile or a compound of several.
    /// </summary>
    public enum ETipologiaMntTrv
    {
        SEMPLICE = 0,
        COMPOSTO = 1,
    }

    /// <summary>
    /// Module kind by element code.
    /// </summary>
    public enum e_ModuleType
    {
        eMontante = TornevioFacXMLInfoConst.CM_MONTANTE,
        eTraverso = TornevioFacXMLInfoConst.CM_TRAVERSO,
    }

    /// <summary>
    /// DXF text alignment codes (group 72 horizontal, group 73 vertical) as BrareRel's AddText
    /// writes them: left is 0 on the horizontal axis, baseline is 0 on the vertical one.
    /// </summary>
    public enum TextJustifyEnum
    {
        TEXT_LEFT_ADJUST = 0,
        TEXT_BASE = 0,
    }

    /// <summary>
    /// Arrow block of a dimension; the quote block is the default of BrareRel.Quote.
    /// </summary>
    public enum DimBlockType
    {
        DIMBLOCK_QUOTE = 2,
    }

    /// <summary>
    /// Axes TentitiesList.MoveToOrigin moves: 0 both, 1 x only, 2 y only.
    /// </summary>
    public enum WayDirection : byte
    {
        MinYMinX = 0,
        MinX = 1,
        MinY = 2,
    }

    /// <summary>
    /// Contact results of Segment.CheckSegmentsContact that mean the two segments share a
    /// stretch: partial overlap, coincidence, and the first inside the second or the second inside
    /// the first. A touch at one end only (1) and no contact (0) are not among them.
    /// </summary>
    public enum ESP_SegmentIntersect
    {
        ESP_SI_INCIDENT = 2,
        ESP_SI_INCIDENT_B = 3,
        ESP_SI_1ST_INCIDENT_E = 4,
        ESP_SI_2ND_INCIDENT_E = 5,
    }
}
