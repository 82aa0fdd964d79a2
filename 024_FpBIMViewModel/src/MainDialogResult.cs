namespace FpBIM.ViewModel
{
    /// <summary>
    /// Esito della finestra di caricamento strutture (MainLoadSave.m_retDialogValue): OK è il comando Carica.
    /// </summary>
    public enum MainDialogResult
    {
        MDR_OK = 1
    }
}
