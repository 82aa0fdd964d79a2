/*
 * One line definition per side; Report.LoadBorders leaves a side null when its XML has no Line
 * child.
 */
using C1.C1Preview;
using System.Drawing.Drawing2D;

namespace DorraLor.FpReport.Templates
{
    public class Borders
    {
        public LineDef Left { get; set; }
        public LineDef Right { get; set; }
        public LineDef Bottom { get; set; }
        public LineDef Top { get; set; }
    }
}
