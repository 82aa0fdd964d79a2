namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Stored as short with explicit values that do not follow declaration order. Only the numbers
    /// matter, so do not renumber them.
    /// </summary>
    public enum CuttingListMeasureReference : short
    {
        AlettaEsterna = 2,
        CameraEsterna = 1,
        CameraInterna = 3,
        AlettaInterna = 4,
        IngombroMassimo = 5,
        // Names by which BrareRel reads the same values: the index + 1 of the side block in the arc values.
        OuterFlanges = 1,
        Core = 2,
        AbsolutePosition = 3,
        InnerFlanges = 4,
        HighestArcRef = 5,
        // Names by which the report (fpReport) reads the same values. For the arcs the number is the
        // index + 1 of the length in the arc values: inner side, inner middle, outer middle, outer
        // side, and the developed (nominal, maximum) length.
        CAMERA_ESTERNA = 1,
        ALETTA_ESTERNA_2 = 2,
        CAMERA_INTERNA = 3,
        ALETTA_INTERNA_2 = 4,
        INGOMBRO_MASSIMO = 5,
        Inner_Side = 1,
        Inner_Middle = 2,
        Outer_Middle = 3,
        Outer_Side = 4,
        Max_Dimension = 5,
        NominaLenght = 5
    }

    public enum CuttingListMode : short
    {
        PuntaAlta = 1,
        PuntaBassa = 2,
        Fresatrice = 3,
        // Profile drawn without a reference, mirrored vertically or both ways (BrareRel).
        NoRef_VMirrored = 4,
        NoRef_HVMirrored = 5,
        // Names by which the report (fpReport) reads the same values.
        PUNTA_ALTA = 1,
        PUNTA_BASSA = 2,
        FRESATRICE = 3,
    }

    // Tipi di ordinamento dei pezzi
    public enum CuttingListPiecesSorting : short
    {
        ByUse = 1,
        ByCode = 2,
        // Names by which the report (fpReport) reads the same values.
        SERIE_IN_AREA = 1,
        UNIQUE_CODE = 2,
        SortByCode = 2
    }

    /// <summary>
    /// Descending is 1 and Ascending is 2. Code comparing against numbers must use these explicit
    /// values.
    /// </summary>
    public enum CuttingListSortLength : short
    {
        Ascending = 2,
        Descending = 1,
        ASCENDING = 2,
        DESCENDING = 1
    }

    /// <summary>
    /// nPieces and nVertix are separate fields. Nothing here keeps them equal to the array lengths.
    /// </summary>
    public struct FPProJidItemData
    {
        public short id;
        public string code;
        public string label;
        public string description;
        public double xMax;
        public double yMax;
        public byte square;
        public int nPieces;

        // Pezzi che compongono il modulo
        public FPProJidPieceData[] pieces;
        /// <summary>
        /// Copying this struct copies the array references, so both copies share the same pieces
        /// and vertices.
        /// </summary>
        public int nVertix;
        // Vertici del modulo
        public FPProJidVertixData[] vertix;
        // Dimensione del blocco dati del modulo
        public long dataSize;
    }

    public struct FPProJidMainData
    {
        public string version;
        public string code;
        public string description;
        public int nItems;
    }

    public struct FPProJidPieceData
    {
        public short id;
        public string code;
        public ushort type;
        public int nVertix;
        public FPProJidVertixData[] vertix;
        public string oldIdCode;
        public int nodeCode;
    }

    public struct FPProJidVertixData
    {
        public double x;
        public double y;
    }
}
