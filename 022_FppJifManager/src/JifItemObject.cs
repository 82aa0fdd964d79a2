/*
 * Holds one item of a job, with one property per key that the export writes into an [ITEM_n]
 * section.
 */
namespace FppJifManager
{
    public class JifItemObject
    {
        public string Name { get; set; }

        public string Serie { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public string Label { get; set; }

        public int Quantity { get; set; }

        public string ExtTreat { get; set; }

        public string IntTreat { get; set; }

        public string FitTreat { get; set; }

        public string IfcID { get; set; }

        /// <summary>
        /// Every string starts empty, Width and Height start at zero, and Quantity starts at 1,
        /// which the export writes as ITEM_MULTIPLY unless the caller changes it.
        /// </summary>
        public JifItemObject()
        {
            Name = string.Empty;
            Serie = string.Empty;
            Width = 0.0;
            Height = 0.0;
            Label = string.Empty;
            Quantity = 1;
            ExtTreat = string.Empty;
            IntTreat = string.Empty;
            FitTreat = string.Empty;
            IfcID = string.Empty;
        }
    }
}
