using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CysaRio.Model;

namespace CysaRio.BO
{
    /// <summary>
    /// The catalogue of the wizard's decoration drawings, XmlData\PRMFilesData.xml beside this
    /// assembly: per orientation, the drawing files of each opening type. BOPrm reads the files
    /// themselves from its PRM path.
    /// </summary>
    public static class PrmFilesData
    {
        /// <summary>
        /// The catalogue is reloaded from the assembly's XmlData folder on every call.
        /// Attributes are compared as strings, so orientation 1 matches only "1" and not "01".
        /// A missing Orientation, TypeID or FileName attribute throws a NullReferenceException.
        /// VarNumber is the position of the drawing in the filtered list, starting at 0. This
        /// position is the index that the sash methods use through Id.
        /// </summary>
        public static List<Prm> Read(int orientation, int typeId)
        {
            IEnumerable<Prm> mPrmList = from currPrm in XDocument.Load(System.IO.Path.GetDirectoryName(Assembly.GetAssembly(typeof(PrmFilesData)).Location) + @"\XmlData\PRMFilesData.xml").Element("Root").Element("Scorrevoli").Descendants("PrmsDecor")
                                        where currPrm.Attribute("Orientation").Value == orientation.ToString()
                                        from filn in currPrm.Descendants("Prm")
                                        where filn.Attribute("TypeID").Value == typeId.ToString()
                                        select new Prm()
                                        {
                                            FileName = filn.Attribute("FileName").Value
                                        };
            List<Prm> mList = new List<Prm>();
            short mCounter = 0;
            foreach (Prm pr in mPrmList)
            {
                pr.VarNumber = mCounter;
                mList.Add(pr);
                mCounter++;
            }
            return mList;
        }
    }
}
