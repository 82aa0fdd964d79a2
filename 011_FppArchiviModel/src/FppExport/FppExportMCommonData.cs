namespace FppArchivi.Model.FppExport
{
    /// <summary>
    /// Classe generica utilizzata come struttura dati contenente le informazioni
    /// comuni che verranno utilizzate per i files e i profili che verranno esportati.
    /// </summary>
    public class FppExportMCommonData
    {
        /// <summary>
        /// All flags start false and all paths start empty, so an instance built without setting
        /// DriversFilesPath makes FppExportM resolve its list files against an empty directory,
        /// which is the working directory.
        /// </summary>
        public bool JobWithUniqueId { get; set; }
        public bool LockedStateMod { get; set; }
        public bool Configurator { get; set; }
        public bool UseMRX { get; set; }
        public bool IsExported { get; set; }
        public bool IsInLot { get; set; }
        public string DriversFilesPath { get; set; }
        public string LdtFilesPath { get; set; }
        public string EdtFilesPath { get; set; }
        public string EdoFilesPath { get; set; }

        public FppExportMCommonData()
        {
            JobWithUniqueId = false;
            LockedStateMod = false;
            Configurator = false;
            UseMRX = false;
            IsExported = false;
            IsInLot = false;
            DriversFilesPath = string.Empty;
            LdtFilesPath = string.Empty;
            EdtFilesPath = string.Empty;
            EdoFilesPath = string.Empty;
        }
    }
}
