/*
 * Plain mutable data holder with public fields and an empty constructor. Callers set every field
 * directly, and the string fields start as null.
 */
using System;


namespace BrareRel
{
    public class QUOTE_RECORD
    {
        public int Type, ArrowType;
        public LDPOINT Start, End;
        public double Level, Value;
        public string Text, Layer;
        public int NodeNumber;
        public double Angle;
        public string dummy;
        public LDPOINT Center, Pt1, Pt2;

        public QUOTE_RECORD()
        {
        }
    }
}
