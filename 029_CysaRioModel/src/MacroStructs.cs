/*
 * Declares plain data containers with no behaviour. Ird and Prm each pair a file name with arrays,
 * and SliderStruct gathers counts, flags, strings and file lists into one record that can also
 * hold Prm entries. None of the constructors allocates the arrays or the list, so they stay null
 * until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace CysaRio.Model
{
    public class Ird
    {
        public string FileName { get; set; }
        public Int32[] Angles { get; set; }
        public Int32[] Edges { get; set; }
        public Ird() { }
    }

    public class Prm
    {
        public string FileName { get; set; }
        /// <summary>
        /// VarNumber is stored separately, and nothing ties it to the lengths of VarName or
        /// VarValue.
        /// </summary>
        public Int16 VarNumber { get; set; }
        public string[] VarName { get; set; }
        public double[] VarValue { get; set; }
        public Prm() { }
    }


    public class SliderStruct
    {
        public Int16 Modified { get; set; }
        public Int32 SashesNumber { get; set; }
        public Int16[] SashPosition { get; set; }
        public Int16 AutoSormonti { get; set; }
        public Int16 AutoRiporti { get; set; }
        public Int16 SliderNumBinary { get; set; }
        public Int16 SliderType { get; set; }
        public double[] SashDim { get; set; }
        public string[] SashFormula { get; set; }
        public Int16[] MainSashIndexComp { get; set; }
        public string HND { get; set; }
        public string LCK { get; set; }
        public string CustomHND { get; set; }
        public string SelectedHandle { get; set; }
        public Double SelectedHandleId { get; set; }
        public string SliderSetupChanges { get; set; }
        public string[] IRDFiles { get; set; }
        public string[] PRMFiles { get; set; }
        public Int16[] PRMIndexFiles { get; set; }
        public string PrmName { get; set; }
        public Int32 PRMNumber { get; set; }
        /// <summary>
        /// This is a public field rather than a property, and it stays null until a caller assigns
        /// a list.
        /// </summary>
        public List<Prm> PRMElems;
    }
}
