/*
 * Groups a description, a code, an integer measure, an integer quantity and a class type string in
 * one value type, with all five set together by its only constructor.
 */
using System.Windows;
using System.Xml.XPath;
using C1.C1Preview;
using DorraLor.FpReport.DataSources;
using FppTranslator;
using BrareRel;
using DorraLor.FpReport.Config;

namespace DorraLor.FpReport.Reports
{
    struct ProfileManLstviewStyleGeorgian
    {
        public string Descr;
        public string Code;
        public int Measure;
        public int Quantity;
        public string ClassType;

        public ProfileManLstviewStyleGeorgian(string descr, string code, int measure, int quantity, string classType)
        {
            Descr = descr;
            Code = code;
            Measure = measure;
            Quantity = quantity;
            ClassType = classType;
        }
    }
}
