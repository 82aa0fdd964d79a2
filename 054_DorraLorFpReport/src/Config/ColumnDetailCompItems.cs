namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Interface to make a single line
    /// </summary>
    public struct ColumnDetailCompItems
    {
        /// <summary>
        /// Element title
        /// </summary>
        public string title;

        /// <summary>
        /// Element visibility flag
        /// </summary>
        public bool isVisible;
        
    }

}
