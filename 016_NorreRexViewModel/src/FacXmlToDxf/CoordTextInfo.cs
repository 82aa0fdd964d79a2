/*
 * Holds one text placement as public fields: begin and end coordinates, a code string, and two
 * integers, position and piece. The constructor sets every field, and any caller can change them
 * afterwards.
 */
namespace NorreRex.ViewModel.FacXmlToDxf
{
    //CoordTextInfo
    public class CoordTextInfo
    {
        public double x_begin;
        public double y_begin;
        public string code;
        public int position;
        public double x_end;
        public double y_end;
        public int piece;

        //contructor
        public CoordTextInfo(double _x_begin, double _y_begin, string _code, int _position, double _x_end, double _y_end, int _piece)
        {
            x_begin = _x_begin;
            y_begin = _y_begin;
            code = _code;
            position = _position;
            x_end = _x_end;
            y_end = _y_end;
            piece = _piece;
        }

    }
}
