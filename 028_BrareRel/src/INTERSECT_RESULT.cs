/*
 * Holds up to two intersection points in a fixed two-slot array; Count tells how many of the slots
 * are valid.
 */
namespace BrareRel
{
    public class INTERSECT_RESULT
    {
        public INTERSECT_RESULT()
        {
            Count = 0;
            Intersection[0].x = 0.0;
            Intersection[0].y = 0.0;
            Intersection[1].x = 0.0;
            Intersection[1].y = 0.0;
        }

        public int Count;

        public LDPOINT[] Intersection = new LDPOINT[2];
    }
}
