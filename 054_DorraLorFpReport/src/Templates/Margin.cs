/*
 * Outer offsets of a template block as four integers, read by Report from a comma-separated Margin
 * attribute and kept in StyleInfo.Margin.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace DorraLor.FpReport.Templates
{
    public struct Margin
    {
        private int _left;
        private int _top;
        private int _right;
        private int _bottom;


        public Margin(int left, int top, int right, int bottom)
        {
            this._left = left;
            this._top = top;
            this._right = right;
            this._bottom = bottom;
        }


        public int Left
        {
            get
            {
                return _left;
            }
            set { _left = value; }
        }
        public int Top
        {
            get
            {
                return _top;
            }
            set { _top = value; }
        }
        public int Right
        {
            get
            {
                return _right;
            }
            set { _right = value; }
        }
        public int Bottom
        {
            get
            {
                return _bottom;
            }
            set { _bottom = value; }
        }





        /// <summary>
        /// Reads attribute Margin as left, top, right, bottom, so "10,20,30,40" gives Left 10, Top
        /// 20, Right 30, Bottom 40. Without the attribute all four are zero. Fewer than four parts
        /// raise IndexOutOfRangeException, and a non-integer part raises FormatException.
        /// </summary>
        public static Margin Parse(System.Xml.Linq.XElement xElement)
        {
            if (xElement.Attribute("Margin") != null)
            {
                // The split stops at four parts, so "1,2,3,4,5" leaves "4,5" as the last part,
                // which int.Parse rejects.
                string[] t = xElement.Attribute("Margin").Value.Split(",".ToArray(), 4);
                return new Margin(int.Parse(t[0]), int.Parse(t[1]), int.Parse(t[2]), int.Parse(t[3]));
            }
            else
                return new Margin();

        }
    }
}
