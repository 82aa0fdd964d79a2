namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Interface for cells element
    /// </summary>
    public struct CellDetailRP
    {
        /// <summary>
        /// CellDraw Title
        /// </summary>
        public string title;

        /// <summary>
        /// Element draw flag
        /// </summary>
        public bool isVisible;

        /// <summary>
        /// Draw cell background with color grey
        /// </summary>
        public bool isBackColoGrey;

        /// <summary>
        /// Hide head text flag
        /// </summary>
        public bool hideLabel;

        /// <summary>
        /// Cell row
        /// </summary>
        public int row;

        /// <summary>
        /// Cell column
        /// </summary>
        public int col;

        /// <summary>
        /// Cell column span
        /// </summary>
        public int spanCol;

        /// <summary>
        /// Cell column width
        /// </summary>
        public int colWidth;

        /// <summary>
        /// Cell text horizontal allignment
        /// </summary>
        public C1.C1Preview.AlignHorzEnum alignHorz;
    }
}
