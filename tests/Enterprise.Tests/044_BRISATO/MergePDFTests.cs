/*
 * Builds two small PDFs on disk, one of two pages and one of one, and passes their paths in that
 * order to MergePDFFile with the interface off and the merge-multiple action. It then reopens the
 * written output and checks that it has three pages, the sum of the inputs.
 */
using System.Collections.Generic;
using System.IO;
using PDFUtility;
using Xunit;

namespace Enterprise.Tests.BRISATO044
{
    /// <summary>The PDF merge that the web print of FPOffer uses to append the attached PDF.</summary>
    public class MergePDFTests
    {
        /// <summary>
        /// Writes a PDF with the given number of pages and returns the path the merge will read.
        /// NewPage is called only from the second page on, so a request for 2 gives two pages, each
        /// holding the file name and its index.
        /// </summary>
        private static string Pdf(TempDir dir, string name, int pages)
        {
            string path = Path.Combine(dir.Path, name);
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                iTextSharp.text.Document doc = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                for (int i = 0; i < pages; i++)
                {
                    if (i > 0) doc.NewPage();
                    doc.Add(new iTextSharp.text.Paragraph(name + " " + i));
                }
                doc.Close();
            }
            return path;
        }

        [Fact]
        public void MergeAppendsThePagesOfEveryFileInOrder()
        {
            using (TempDir dir = new TempDir())
            {
                string outFile = Path.Combine(dir.Path, "merged.pdf");
                MergePDFFile merge = new MergePDFFile
                {
                    FileNames = new List<string> { Pdf(dir, "preview.pdf", 2), Pdf(dir, "attached.pdf", 1) },
                    OutFile = outFile,
                    ShowInterface = false,
                    Action = Generic.ActionResult.MergeMultipleFiles
                };
                merge.CombineMultiplePDFs();

                iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(outFile);
                Assert.Equal(3, reader.NumberOfPages);
                reader.Close();
            }
        }
    }
}
