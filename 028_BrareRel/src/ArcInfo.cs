namespace BrareRel
{
    using DorraLor.Core.FPPro;
    using System.Drawing;

    /// <summary>
    /// Plain data holder for one arc of a cutting-list profile. Serializable, because Clone copies it
    /// through the binary formatter.
    /// </summary>
    [System.Serializable]
    public class ArcInfo
    {
        public string EnumArc { get; set; }
        public float RadiusInMm { get; set; }
        public float RadiusInPrinterRes { get; set; }
        public float Chord { get; set; }
        public float Length { get; set; }
        public bool IsStraight { get; set; }
        public PointF PointEnumArc { get; set; }
        public PointF FirstArcPoint { get; set; }
        public PointF SecondArcPoint { get; set; }
        public PointF PointCenterCircle { get; set; }
        public CuttingListMeasureReference MeasureRef { get; set; }

        public ArcInfo Clone
        {
            // Each read builds a new copy, so changes to the result never reach this instance, and
            // repeated reads cost a full clone each time.
            get
            {
                return ObjectHelper.DeepClone<ArcInfo>(this);
            }
        }
    }
}
