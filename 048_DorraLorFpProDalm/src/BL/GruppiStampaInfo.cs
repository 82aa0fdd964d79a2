/*
 * Holds one row of print-group data: an integer PkId, a class name, a count, a GUID string and a
 * printable flag. It is filled either through the five-argument constructor or property by
 * property after the empty one.
 */
#region USING DIRECTIVES

using System.Web;

#endregion USING DIRECTIVES

namespace DorraLor.FpPro.Dal_m.BL
{
    public class GruppiStampaInfo
    {
        public GruppiStampaInfo(int pkid, string className, int count, string guidCode, bool isPrintable)
        {
            PkId = pkid;
            ClassName = className;
            Count = count;
            GuidCode = guidCode;
            IsPrintable = isPrintable;
        }

        public GruppiStampaInfo()
        {

        }

        public int PkId { get; set; }
        public string ClassName { get; set; }
        public int Count { get; set; }
        public string GuidCode { get; set; }
        public bool IsPrintable { get; set; }
    }
}
