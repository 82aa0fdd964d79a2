namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Inteface for Page options
    /// </summary>
    public struct DrawPageOptions
    {

        /// <summary>
        /// Global page font size
        /// </summary>
        public int pageFontSize;

        /// <summary>
        /// Global  page line width
        /// </summary>
        public int pageLineDrawWidth;

        /// <summary>
        /// Ignore Item Lable flag
        /// </summary>
        public bool ignoreItemLabel;

        /// <summary>
        /// Draw order in horizontal
        /// </summary>
        public bool horizontalMode;

    }
}
