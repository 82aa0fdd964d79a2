namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Values are explicit and grouped by kind. Casting an int outside 1 to 12 does not throw and
    /// yields an unnamed value.
    /// </summary>
    public enum FPReaderType : int
    {
        // Le seguenti si riferiscono ai Reader Configurabili
        LST         =   1,
        LSA         =   2,
        OPT         =   3,
        HEAD_OPT    =   4,
        HEAD_OPA    =   5,
        // Le seguenti si riferiscono ai Reader NON Configurabili
        FIT         =   6,
        GLS         =   7,
        PAN         =   8,
        LST_MAC     =   9,
        VAR         =   10,
        // Le seguenti sono File di formato UNICO NON IMPORTABILI
        DOGHE       =   11,
        // Le seguenti si riferiscono ai Reader di OFFERTA Configurabili ma
        // distinti dai normali file DAT
        OPA         =   12,

        // Nomi usati dal file manager per gli stessi file: R_* per il tipo di lista, gli altri
        // per il formato letto (OPTA/OPTAARC, FPPLIU6/FPARCO, pannelli, vetri e accessori).
        R_LSTA      =   LST,
        R_LSAA      =   LSA,
        R_OPTA      =   OPT,
        R_OPAA      =   OPA,
        R_FITA      =   FIT,
        R_GLSA      =   GLS,
        R_PANA      =   PAN,
        R_LLLA      =   LST_MAC,
        FPPLIU6     =   LST,
        FPARCO      =   LSA,
        OPTA        =   OPT,
        OPTAARC     =   OPA,
        FPGLASS     =   GLS,
        FPPANEL     =   PAN,
        FPPRO_ANTENNA_READER_CLASSIC = FIT,

        // Nomi usati dalla stampa (fpReport) per le stesse liste.
        FP_EXPORT_LST   =   LST,
        FP_READER_LST   =   LST,
        PC1             =   LST,
        FP_EXPORT_LSA   =   LSA,
        FP_READER_LSA   =   LSA,
        FPR_STRING      =   LSA,
        FP_OPTIMIZED_CUT_LIST = OPT,
        OP              =   OPT,
        FP_OPTIMIZED_ARCS_CUT_LIST = OPA,
        OPAA            =   OPA,
        FP_EXPORT_FIT   =   FIT,
        FP_EXPORT_GLS   =   GLS,
        FpGlsWin        =   GLS,
        Glass           =   GLS,
        FP_EXPORT_PAN   =   PAN,
        FpPannWin       =   PAN,
        Pan             =   PAN,
        FP_EXPORT_DOG   =   DOGHE,
        FpDogheWin      =   DOGHE,
        Dog             =   DOGHE,
        Doghe           =   DOGHE,

        // Names used by the job lists window (CalreRex): FTS for the fittings, Profiles as the
        // default kind of a piece.
        FTS             =   FIT,
        Profiles        =   LST,
    }
}
