/*
 * Carries the data for one profile row as a mutable value type whose constructor sets every field.
 */
using System.Data.SqlClient;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// Being a struct, it is copied on assignment, so changes made to a copy leave the source
    /// unchanged.
    /// </summary>
    internal struct ProfileManLstview
    {
        public string Descr;
        public string Code;
        public double Measure;
        public int Quantity;
        public string ClassType;
        public double angleSx;
        public double angleDx;
        public string ID;
        public int Item;
        public string Barcode;
        /// <summary>
        /// Only description, code, measure, quantity and class type are required; omitted angles
        /// and item become 0, while ID and barcode become empty strings.
        /// </summary>
        public ProfileManLstview(string descr, string code, double measure, int quantity, string classType, double anglesx = 0, double angledx = 0, string id = "", int item =0, string barcode = "")
        {
            this.Descr = descr;
            this.Code = code;
            this.Measure = measure;
            this.Quantity = quantity;
            this.ClassType = classType;
            this.angleSx = anglesx;
            this.angleDx = angledx;
            this.ID = id;
            this.Item = item;
            this.Barcode = barcode;
        }
    }
}
