/*
 * Builds a job folder on disk for the IFC export test. Write creates the folder and its header
 * file, then calls Item once for each of the three items. Each call writes one jobrecord file
 * holding the area, weight, perimeter, Base64 description, both colours and a rectangle of path
 * vertices. Existing files with the same names are overwritten.
 */
using System;
using System.IO;
using System.Text;

namespace Enterprise.Tests.FpBIM
{
    /// <summary>
    /// Writes the XML records of a job as the job folder holds them: the header and one
    /// jobrecord per item, with label, description, colours, size (from the path vertices),
    /// area, perimeter and weight.
    /// </summary>
    internal static class SampleJob
    {
        public static void Write(string jobPath, string job)
        {
            // The folder is named after the job, under jobPath; CreateDirectory leaves an existing
            // folder in place.
            string dir = Path.Combine(jobPath, job);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, job + "_header.XML"),
                "<?xml version=\"1.0\"?><FP_JOB><FP_JOBHEADER Description=\"IFC job\" DesignTime=\"0\" /></FP_JOB>");
            // Item 1 is 1200 by 1500 with area 1800000, which is 1200 times 1500.
            Item(dir, job, 1, "#100", "Kitchen window", 1200, 1500, 1800000, 5400, 42.5);
            Item(dir, job, 2, "#101", "Bath window", 600, 900, 540000, 3000, 20);
            Item(dir, job, 3, "#102", "Front door", 900, 2100, 1890000, 6000, 60);
        }

        private static void Item(string dir, string job, int item, string label, string description,
                                 double width, double height, double area, double perimeter, double weight)
        {
            // The description is stored as Base64 of its bytes in the system default encoding, not
            // as plain text.
            string descr = Convert.ToBase64String(Encoding.Default.GetBytes(description));
            // InvariantCulture keeps 42.5 as "42.5" and writes 1800000 without group separators.
            // The four vertices (0,0), (w,0), (w,h) and (0,h) make a rectangle, so the width and
            // height can be read back from them.
            string xml = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "<?xml version=\"1.0\"?><FP_JOB><FP_JOBRECORD Label=\"LBL00{0}\" Multiply=\"1\" StyleArea=\"{1}\" StyleWeight=\"{2}\" StylePerimeter=\"{3}\">" +
                "<FP_DESCRIPTION>{4}</FP_DESCRIPTION>" +
                "<FP_EXTERNALCOLOR Type=\"RAL\" Code=\"9010\" Description=\"White\" />" +
                "<FP_INTERNALCOLOR Type=\"WOOD\" Code=\"W1\" Description=\"Oak\" />" +
                "<FP_PATH_VERTEX x=\"0\" y=\"0\" /><FP_PATH_VERTEX x=\"{5}\" y=\"0\" /><FP_PATH_VERTEX x=\"{5}\" y=\"{6}\" /><FP_PATH_VERTEX x=\"0\" y=\"{6}\" />" +
                "</FP_JOBRECORD></FP_JOB>",
                label, area, weight, perimeter, descr, width, height);
            // For example, item 3 of JOBIFC is written to JOBIFC_jobrecord_3.XML.
            File.WriteAllText(Path.Combine(dir, string.Format("{0}_jobrecord_{1}.XML", job, item)), xml);
        }
    }
}
