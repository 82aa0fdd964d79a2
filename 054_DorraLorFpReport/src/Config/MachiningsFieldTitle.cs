/*
 * Holds four field keys, each equal to its name; LAVORAZIONI also appears in MacListFieldTitle.
 */
namespace DorraLor.FpReport.Config
{
    public static class MachiningsFieldTitle
    {
        public const string LAVORAZIONI = "LAVORAZIONI";
        public const string QUOTA = "QUOTA";
        public const string MACCHINA = "MACCHINA";
        public const string DESCR = "DESCR";
    }
}
