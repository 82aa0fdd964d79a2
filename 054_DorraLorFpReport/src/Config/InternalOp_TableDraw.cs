namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Interface for Table parameters
    /// </summary>
    public struct TableDrawOffSqGP
    {
        /// <summary>
        /// Columns count
        /// </summary>
        public int tabColCount;

        /// <summary>
        /// Rows count
        /// </summary>
        public int tabRowCount;

        /// <summary>
        /// Row height
        /// </summary>
        public int tabRowHeight;

        /// <summary>
        /// Show griglia flag
        /// </summary>
        public bool tabShowGrid;

        /// <summary>
        /// Fill alternate color grey
        /// </summary>
        public bool tabAlternateColor;
    }

    /// <summary>
    /// Interface for Table parameters
    /// </summary>
    public struct TableDrawHeadBase
    {
        /// <summary>
        /// Rows count
        /// </summary>
        public int tabRowCount;

        /// <summary>
        /// Columns count
        /// </summary>
        public int tabColCount;

        /// <summary>
        /// Width first column
        /// </summary>
        public int tabFstColWidth;

        /// <summary>
        /// Row height
        /// </summary>
        public int tabRowHeight;

        /// <summary>
        /// Show Border element flag
        /// </summary>
        public bool tabShowBorder;
    }


    /// <summary>
    /// Inteface for Page options
    /// </summary>
    public struct TableDrawRP
    {
        /// <summary>
        /// Dxf height
        /// </summary>
        public int cellDrawDxfHeight;

        /// <summary>
        /// Dxf width
        /// </summary>
        public int cellDrawDxfWidth;

        /// <summary>
        /// Rows count
        /// </summary>
        public int tabRowCount;

        /// <summary>
        /// Columns count
        /// </summary>
        public int tabColCount;

        /// <summary>
        /// Width first column
        /// </summary>
        public int tabFstColWidth;

        /// <summary>
        /// Row height
        /// </summary>
        public int tabRowHeight;

        /// <summary>
        /// Font size
        /// </summary>
        public int tabFontSize;

        /// <summary>
        /// Show border
        /// </summary>
        public bool tabShowBorder;
    }

    /// <summary>
    /// Interface for Table paramenters
    /// </summary>
    public struct TableDrawStSe
    {
        /// <summary>
        /// Columns count
        /// </summary>
        public int tabColCount;

        /// <summary>
        /// Rows [count
        /// </summary>
        public int tabRowCount;

        /// <summary>
        /// Row height
        /// </summary>
        public int tabRowHeight;

        /// <summary>
        /// Show noteflag
        /// </summary>
        public bool tabShowNote;

        /// <summary>
        /// Show border
        /// </summary>
        public bool tabShowBorder;

        /// <summary>
        /// Maximum rows count for note
        /// </summary>
        public int tabMaxNoteRows;

        /// <summary>
        /// First column width 
        /// </summary>
        public int tabFirstColwidth;

        /// <summary>
        /// Barcode row width
        /// </summary>
        public int tabBarcodeRowW;

        /// <summary>
        /// Label Notes width
        /// </summary>
        public int tabNoteLabelW;
    }

    /// <summary>
    /// Interface for Table paramenters
    /// </summary>
    public struct TableDrawImgStSe
    {
        /// <summary>
        /// Columns count
        /// </summary>
        public int tabColCount;

        /// <summary>
        /// Rows Count
        /// </summary>
        public int tabRowCount;

        /// <summary>
        /// Horizontal sections number
        /// </summary>
        public int tabHSectionsNum;

        /// <summary>
        /// Vertical section number
        /// </summary>
        public int tabVSectionsNum;
    }

    /// <summary>
    /// Inteface for base cutting list page options
    /// </summary>
    public struct TableDrawBase
    {
        /// <summary>
        /// Columns count
        /// </summary>
        public int tabColCount;

        /// <summary>
        /// Row height
        /// </summary>
        public int tabRowHeight;
    }

    /// <summary>
    /// Inteface for  cutting list page options
    /// </summary>
    public struct TableDrawCUTL
    {
        /// <summary>
        /// Columns count
        /// </summary>

        public int tabColCount;
        /// <summary>
        /// Rows height
        /// </summary>

        public int tabRowHeight;
        /// <summary>
        /// A flag with no description. Its meaning is given only by the code that reads it.
        /// </summary>
        public bool tabColIdCompact;
        /// <summary>
        /// Show griglia flag
        /// </summary>
        public bool tabShowGrid;

        /// <summary>
        /// Fill alternate color grey
        /// </summary>
        public bool tabAlternateColor;
    }
}
