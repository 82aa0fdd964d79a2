namespace FppArchivi.Model.FppCorrection
{
    /// <summary>
    /// Operazione da eseguire nel DB per un profilo o una correzione. NONE (il valore iniziale) è
    /// una correzione letta dal DB e non ancora modificata.
    /// </summary>
    public enum OperationType
    {
        NONE = 0,
        INSERT,
        UPDATE,
        DELETE
    }
}
