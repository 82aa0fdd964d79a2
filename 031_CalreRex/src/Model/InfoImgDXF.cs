/*
 * Carries five read-only values, two ints and three bools, fixed at construction. The
 * parameterless constructor leaves them at 0 and false, because get-only properties cannot be set
 * afterwards.
 */
namespace CalreRex.Model
{
    public class InfoImgDXF
    {
        public InfoImgDXF()
        { }

        public InfoImgDXF(int IMAGE_HL, int IMAGE_HL_BIG, bool orientation, bool leftRight, bool upDown)
        {
            this.IMAGE_HL = IMAGE_HL;
            this.IMAGE_HL_BIG = IMAGE_HL_BIG;
            this.orientation = orientation;
            this.leftRight = leftRight;
            this.upDown = upDown;
        }

        public int IMAGE_HL { get; }
        public int IMAGE_HL_BIG { get; }
        public bool orientation { get; }
        public bool leftRight { get; }
        public bool upDown { get; }
    }
}
