namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// The kind of a fitting (FPProItemData.Type) as the fittings list reads it. The first four are
    /// the fitting type codes of the job files (FppTranslatorMsg.Constants FT_PIECE, FT_ML, FT_MQ,
    /// FT_GASKET): pieces, tubes by the linear metre, fittings by the square metre (ZERO33, printed
    /// with length x height), gaskets; silicone follows them.
    /// </summary>
    public enum FittingType : short
    {
        OTHERS = 1,
        TUBES = 2,
        ZERO33 = 3,
        GASKET = 4,
        SILICONE = 5
    }
}
