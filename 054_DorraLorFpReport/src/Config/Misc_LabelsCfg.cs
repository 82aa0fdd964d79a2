namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// CE label page layout. Every member is a plain int or string, so a default instance has zero
    /// sizes and null strings.
    /// </summary>
    public struct DocumentCePageCfg
    {

        public int CeLabelRow;
        public int CeLabelCol;
        public int CeLabelWidth;
        public int CeLabelImageH;
        public int CeLabelCidentH;
        public int CeLabelHeaderH;
        public int CeLabelTestsH;
        public int CeLabelMidCol;
        public int CeFontSize;
        public int CeRowHeight;
        public int CeTestsRows;
        public int CeLabelCompactWidth;
        public int CeLabelCompactHeight;
        /// <summary>
        /// Highest number of serial entries on a label, read from the CE_MATRICOLE_MAX key.
        /// </summary>
        public int CeMatricoleMax;

        /// <summary>
        /// Namespace used together with CeImage to locate the label image. It is null unless it is
        /// set.
        /// </summary>
        public string ImageNamespace;

        public string CeImage;
    }
    public struct DocCeHeaderLogoCfg
    {

        /// <summary>
        /// The Int and Ext logo pairs are kept apart so that internal and external documents can
        /// carry different logos.
        /// </summary>
        public string Logo1Int;             // Logo Azienda 1 Interno
        public string Logo2Int;             // Logo Azienda 2 Interno
        public string Logo1Ext;             // Logo Azienda 1 Esterno
        public string Logo2Ext;             // Logo Azienda 2 Esterno

        public int HeaderRowH;
        public int LogoH;                   // Altezza Logo
        public int LogoW;                   // Larghezza Logo

        /// <summary>
        /// One font size for each of the three header rows, in top-to-bottom order.
        /// </summary>
        public int FontSizeRow1;
        public int FontSizeRow2;
        public int FontSizeRow3;


    }

    /// <summary>
    /// Sizes for the CE item numbers page: the bitmap, the header table and the table of additional
    /// serial numbers.
    /// </summary>
    public struct DocCeItemNumbersCfg
    {
        // BItmap
        public int BitmapH;                 // Altezza Bitmap Cid
        public int BitmapW;                 // Larghezza Bitmap Cid

        // Tabella Intestazione
        public int HeadDataFontSize;
        public int HeadDataColW;           // Larghezza Colonne dati intestazione
        public int HeadBmpColW;            // Larghezza Colonna Bmp intestazione
        public int HeadImgColW;            // Larghezza Colonna Immagine intestazione

        // Tabella Matricole Aggiuntive
        public int MatrTabCol1W;
        /// <summary>
        /// Width shared by every serial table column after the first, whose width comes from
        /// MatrTabCol1W.
        /// </summary>
        public int MatrTabColsW;
        public int MatrTabRowH;             // Altezza Riga Tabella
    }

    /// <summary>
    /// Settings for the performance declaration page.
    /// </summary>
    public struct DocCePerfAttCfg
    {
        public int CeImageH;
        public int TabPageHeaderRowH;       // Altezza Intestazione Riga Tabella
        public int TabPageRowH;             // Altezza Riga Tabella
        public int TabPageFontSize;         // Dimensione Font Tabella
        /// <summary>
        /// The page is split once this count of items is reached. A value of zero or less gives no
        /// usable limit.
        /// </summary>
        public int MaxItemForPage;          // Numero Massimo di Item per Pagina (spanPage)
        public bool VerticalTable;          // Tabella in verticale
    }
}
