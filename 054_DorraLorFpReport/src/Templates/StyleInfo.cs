/*
 * Holds the visual settings that Report reads for a block or cell: borders, colours, alignment,
 * margin, optional padding, font and background image.
 */
using System;
using C1.C1Preview;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DorraLor.FpReport.Templates
{
    public class StyleInfo : ICloneable
    {
        public Borders Borders
        {
            get;
            set;
        }
        public Color BackColor
        {
            get;
            set;
        }

        public Color ForeColor
        {
            get;
            set;
        }

        public BackgroundImageLayoutRep BackgroundImageLayout
        {
            get;
            internal set;
        }

        public Image BackgroundImage
        {
            get;
            set;
        }

        public AlignHorzEnum AlignHorz
        {
            get;
            set;
        }
        public AlignVertEnum AlignVert
        {
            get;
            set;
        }
        public Margin Margin
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a cell without a Padding attribute can be told apart from one with zero
        /// padding.
        /// </summary>
        public Padding? Padding
        {
            get;
            set;
        }

        public Font Font
        {
            get;
            internal set;
        }


        /// <summary>
        /// MemberwiseClone is shallow: the Margin and Padding values are copied, but the clone
        /// shares Borders, Font and BackgroundImage with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
