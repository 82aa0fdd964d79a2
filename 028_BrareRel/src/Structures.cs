namespace BrareRel
{
    /// <summary>
    /// A point of the drawing.
    /// </summary>
    public struct LDPOINT
    {
        public double x;
        public double y;
    }

    /// <summary>
    /// Shift, quarter turn and mirroring that bring one coordinate frame onto another (TCoordinateSystem).
    /// </summary>
    public struct ROTOTRAS
    {
        public double DH;
        public double DI;
        public int HMirror;
        public int IMirror;
        public int Rot90;
    }

    /// <summary>
    /// Whether an entity counts as its segment only or as the unbounded line through it.
    /// </summary>
    public enum IntersectType
    {
        IM_LIMITED,
        IM_EXTENDED,
        IT_RECTA
    }

    /// <summary>
    /// Dimension kinds: 1 horizontal at the start, 2 horizontal at the end, 3 vertical at the start,
    /// 4 vertical at the end.
    /// </summary>
    public enum MDITipoAcotacion
    {
        DIMENS_HOR_PPIO = 1,
        DIMENS_HOR_FIN = 2,
        DIMENS_VER_PPIO = 3,
        DIMENS_VER_FIN = 4,
        DIMENS_SUPERIOR = 5,
        DIMENS_TEORICAS = 6,
        DIMENS_ARCO = 7
    }

    /// <summary>
    /// Where a dimension is drawn, as the Quote type it stands for.
    /// </summary>
    public enum DrawQuote
    {
        Horizontal_Bottom_External = MDITipoAcotacion.DIMENS_HOR_PPIO,
        Vertical_Left_External = MDITipoAcotacion.DIMENS_VER_PPIO
    }

    public enum ArcDrawDirection
    {
        LeftToRight,
        RightToLeft
    }

    public enum EdgeSideEnum
    {
        INNER,
        AlettaEsterna,
        AlettaInterna
    }

    /// <summary>
    /// Measuring reference of a piece. The first five have the values of CuttingListMeasureReference.
    /// </summary>
    public enum EnumMeasureRef
    {
        CAMERA_ESTERNA = 1,
        ALETTA_ESTERNA_2 = 2,
        CAMERA_INTERNA = 3,
        ALETTA_INTERNA_2 = 4,
        INGOMBRO_MASSIMO = 5,
        LUNGHEZZA_MASSIMA,
        LUNGHEZZA_MINIMA,
        CENTRO_LAVORO,
        LATO_SINISTRO,
        LATO_DESTRO
    }

    /// <summary>
    /// Cutting mode of a piece. The first three have the values of CuttingListMode.
    /// </summary>
    public enum EnumCutMode
    {
        PUNTA_ALTA = 1,
        PUNTA_BASSA = 2,
        FRESATURA = 3,
        ANGOLATURA,
        MACCHINARE,
        PROFILO_ORIENTATO
    }

    public enum DistanceUnitType
    {
        Meter,
        Foot
    }

    public enum MassUnitType
    {
        Kg,
        Pound
    }

    public enum MeasurementSytem
    {
        SI,
        Imperial
    }
}
