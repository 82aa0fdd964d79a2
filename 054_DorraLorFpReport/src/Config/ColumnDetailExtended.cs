namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Interface to make a single line
    /// </summary>
    public struct ColumnDetailExtended
    {
        /// <summary>
        /// Element title
        /// </summary>
        public string title;

        /// <summary>
        /// Element visibility flag
        /// </summary>
        public bool isVisible;

        /// <summary>
        /// Element bold
        /// </summary>
        public bool isBold;

        /// <summary>
        /// Index column position
        /// </summary>
        public int col;

        /// <summary>
        /// Index span columns position
        /// </summary>
        public int spanCol;

        /// <summary>
        /// Column width
        /// </summary>
        public int colWidth;
    }

}
