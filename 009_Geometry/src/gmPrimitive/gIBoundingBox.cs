/*
 * Contract for a box described by its edges, corners, size, minimum, maximum and midpoint. It
 * grows as boxes, single vertices or vertex lists are added, and it also has AddWidth.
 */
using System.Collections.Generic;

namespace Geometry.gmPrimitive
{
    public interface gIBoundingBox
    {
        double Left { get; }

        double Right { get; }

        double Top { get; }

        double Bottom { get; }

        double Height { get; }

        double Width { get; }

        gIVertex UpperLeft { get; }

        gIVertex LowerRight { get; }

        gIVertex Min { get; }

        gIVertex Max { get; }

        gIVertex MidPoint { get; }

        void AddBox(gIBoundingBox box);

        void AddPoint(gIVertex vertex);

        void AddPoints(IList<gIVertex> vertexes);

        void AddWidth(double width);
    }
}
