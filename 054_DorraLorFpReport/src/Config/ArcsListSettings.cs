/*
 * Exposes three required settings (measure reference, length sort order and grouping) as a
 * configuration section. Each typed property reads and writes the section's base indexer and casts
 * the stored value to the matching FPPro enum.
 */
using System.Configuration;
using DorraLor.Core.FPPro;

namespace DorraLor.FpReport.Config
{
    public class ArcsListSettings:ConfigurationSection
    {
        /// <summary>
        /// The key in each ConfigurationProperty attribute must match the indexer key used by its
        /// getter and setter.
        /// </summary>
        [ConfigurationProperty("Measure_Reference", DefaultValue = CuttingListMeasureReference.NominaLenght, IsRequired = true)]
        public CuttingListMeasureReference MeasureReference
        {
            get
            {
                return (CuttingListMeasureReference)base["Measure_Reference"];
            }
            set
            {
                base["Measure_Reference"] = value;
            }
        }

        [ConfigurationProperty("Order", DefaultValue = CuttingListSortLength.Ascending, IsRequired = true)]
        public CuttingListSortLength Order
        {
            get
            {
                return (CuttingListSortLength)base["Order"];
            }
            set
            {
                base["Order"] = value;
            }
        }

        [ConfigurationProperty("GroupedBy", DefaultValue = CuttingListPiecesSorting.SortByCode, IsRequired = true)]
        public CuttingListPiecesSorting GroupedBy
        {
            get
            {
                return (CuttingListPiecesSorting)base["GroupedBy"];
            }
            set
            {
                base["GroupedBy"] = value;
            }
    }
}
}
