/*
 * Value-type bundle of what one legend needs: the selected profile, the fixing and gasket fittings
 * added to the layer, a bounding box, two directory paths and a joint index. Because it is a
 * struct, assigning it copies every field, but both lists stay shared references to the same List
 * objects.
 */
using System.Collections.Generic;

using ResourceLibrary;

namespace NorreRex.ViewModel.FacXmlToDxf
{
    //********************************************************
    // Info relativa a uma legenda
    //********************************************************
    public struct LegendData
    {
        public MntTrv selectedMntTrv;
        public List<Fixing_Fittings_Data> LayerAddedFixingFitting;
        public List<Gasket_Fittings_Data> LayerAddedGasketFitting;
        /// <summary>
        /// The four doubles form the bounding box, with xmin/ymin as the lower corner and xmax/ymax
        /// as the upper one.
        /// </summary>
        public double xmin;
        public double xmax;
        public double ymin;
        public double ymax;
        public string baseDir;
        public string fitPicsDir;
        public int currentJoint;
        
    }
}
