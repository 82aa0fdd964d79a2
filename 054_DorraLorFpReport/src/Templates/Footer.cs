/*
 * Footer settings read from a template: a height, a width and a table, with Style taken from the
 * table each time Table is set, since Style has no setter of its own.
 */
using C1.C1Preview;
using System.Drawing.Drawing2D;
using DorraLor.FpReport.Templates;

namespace DorraLor.FpReport.Templates
{
   public class Footer
    {
        public int Height { get; set; }
        public int Width { get; set; }

        private StyleInfo _style;
        public StyleInfo Style 
        {
            get { return _style; }
        }

        private TableRep _table;
        public TableRep Table 
        {
            get
            {
                return _table;
            }
            // Reads value.Style straight away, so assigning null throws NullReferenceException.
            set 
            {
                _table = value;
                _style = _table.Style;
            }
        }

    }
}
