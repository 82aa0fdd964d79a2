/*
 * Header settings read from a template, each set on its own by Report; Style and Table stay null
 * when the XML omits them.
 */
using C1.C1Preview;
using System.Drawing.Drawing2D;

namespace DorraLor.FpReport.Templates
{
   public class Header
    {
        public StyleInfo Style { get; set; }
        public TableRep Table { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
    }
}
