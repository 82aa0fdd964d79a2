using System;

namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Interface to make a single line
    /// </summary>
    public struct ColumnDetailBarGraph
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
        /// Index row position
        /// </summary>
        public int row;

        /// <summary>
        ///Index column position
        /// </summary>
        public int col;

        /// <summary>
        /// Index span columns position
        /// </summary>
        public int spanCol;

        /// <summary>
        /// Index span row position
        /// </summary>
        public int spanRow;

    }

}
