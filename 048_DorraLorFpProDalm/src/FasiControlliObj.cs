#region Using directives
#endregion

namespace DorraLor.FpPro.Dal_m
{
/// <summary>
/// Quality check planned on a production phase for a whole job.
/// </summary>
public class FasiControlliCommessa
{
#region Public Attributes
public string PkId;
public string IdCommessa;
public string Fase;
public string Controllo;
#endregion

    public FasiControlliCommessa()
    {
        PkId = string.Empty;
        IdCommessa = string.Empty;
        Fase = string.Empty;
        Controllo = string.Empty;
    }
}

/// <summary>
/// Quality check planned on a production phase for one structure of a job. Struttura is the
/// structure code, whose characters 6 and 7 are the item number; Etichetta is the item label.
/// </summary>
public class FasiControlliStruttura
{
#region Public Attributes
public string PkId;
public string IdCommessa;
public string Struttura;
public string Etichetta;
public string Fase;
public string Controllo;
#endregion

    public FasiControlliStruttura()
    {
        PkId = string.Empty;
        IdCommessa = string.Empty;
        Struttura = string.Empty;
        Etichetta = string.Empty;
        Fase = string.Empty;
        Controllo = string.Empty;
    }
}
}
