/*
 * Holds one entity's drawing settings as plain mutable fields; gAEntity creates one the first time
 * its EntityStyle is read without a style having been set.
 */
using Geometry.gmConstant;
using System.Windows.Media;

namespace Geometry.gmEntities.gmStyle
{
    /// <summary>
    /// Stroke and fill settings of one entity: black solid stroke of the default thickness, no fill colour.
    /// </summary>
    public class EntityStyle : gIStyle
    {
        private gColor m_strokeColor = gColor.NERO;
        /// <summary>
        /// Starts at the shared default from gStyleConstant, so a change to that constant affects
        /// styles made afterwards, not ones that already exist.
        /// </summary>
        private double m_strokeThickness = gStyleConstant.STROKE_THICKNESS_DEFAULT_VALUE;
        private gStrokeStyle m_strokeStyle = gStrokeStyle.SOLID;
        private gColor m_fillColor = gColor.TRASPARENTE;
        /// <summary>
        /// Null until a caller assigns a brush; FillColor is kept separately and is not derived
        /// from this brush.
        /// </summary>
        private LinearGradientBrush m_linearGradientBrush;

        public gColor StrokeColor
        {
            get { return m_strokeColor; }
            set { m_strokeColor = value; }
        }

        public double StrokeThickness
        {
            get { return m_strokeThickness; }
            set { m_strokeThickness = value; }
        }

        public gStrokeStyle StrokeStyle
        {
            get { return m_strokeStyle; }
            set { m_strokeStyle = value; }
        }

        public gColor FillColor
        {
            get { return m_fillColor; }
            set { m_fillColor = value; }
        }

        public LinearGradientBrush LinearGradientBrush
        {
            get { return m_linearGradientBrush; }
            set { m_linearGradientBrush = value; }
        }
    }
}
