/*
 * Inner spacing of a table cell as four integers, parsed from the cell's comma-separated Padding
 * attribute and kept in StyleInfo.Padding.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace DorraLor.FpReport.Templates
{
   public struct Padding
    {
        private int _left;
        private int _top;
        private int _right;
        private int _bottom;


        public Padding(int left, int top, int right, int bottom)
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
        /// Reads "left,top,right,bottom", so "2,4,2,4" gives Left 2, Top 4, Right 2, Bottom 4. With
        /// no attribute all four are zero. Fewer than four parts throw IndexOutOfRangeException,
        /// and a non-integer part throws FormatException.
        /// </summary>
        public static Padding Parse(System.Xml.Linq.XElement xElement)
        {
            if (xElement.Attribute("Padding") != null)
            {
                // With a limit of four, any text after a fourth comma joins the Bottom part and
                // makes int.Parse fail.
                string[] t = xElement.Attribute("Padding").Value.Split(",".ToArray(), 4);
                return new Padding(int.Parse(t[0]), int.Parse(t[1]), int.Parse(t[2]), int.Parse(t[3]));
            }
            else
                return new Padding();

        }
    }
}
