/*
 * Holds the header values and the ordered item list of one export job.
 */
using System.Collections.Generic;

namespace FppJifManager
{
    public class JifJobObject
    {
        #region Proprieties
        public string Name { get; set; }
        public string Description { get; set; }
        public List<JifItemObject> ItemsList { get; set; }
        public string DeliveryDate { get; set; }
        public string IfcAbsolutePath { get; set; }
        #endregion

        #region Costructors
        public JifJobObject()
        {
            Name = string.Empty;
            Description = string.Empty;
            DeliveryDate = string.Empty;
            // ItemsList starts as an empty list, so a new job exports only the header section
            // until items are added.
            ItemsList = new List<JifItemObject>();
            IfcAbsolutePath = string.Empty;
        }
        #endregion

    }
}
