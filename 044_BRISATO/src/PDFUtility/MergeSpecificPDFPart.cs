/*
 * Merges chosen pages from several PDF files, in list order, into one new PDF, then can open or
 * print the result. Each FilePart pairs a source path with a page selection; the MakePDFFile
 * overloads store their arguments in the shared fields and then call the parameterless
 * MakePDFFile(), which does all the work. Pages are copied with iTextSharp's PdfCopy: one
 * PdfReader per source file and one writer and output stream for the whole run. Errors are not
 * passed to the caller; they end in a Windows Forms message box.
 */
using System;
using System.Collections.Generic;
using static PDFUtility.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Diagnostics;
using System.IO;

namespace PDFUtility
{
    public class MergeSpecificPDFPart    {
        #region Private Fields
        /// <summary>
        /// Source files in merge order; the output holds their selected pages in this same order.
        /// </summary>
        private List<FilePart> _files = new List<FilePart>();
        /// <summary>
        /// Target path; the first source file causes it to be created, or truncated if it already
        /// exists.
        /// </summary>
        private string _outFile = "";
        /// <summary>
        /// With the default none value no case of the final switch matches, so nothing happens
        /// after the merge.
        /// </summary>
        private ActionResult _action = ActionResult.none;
        private bool _showInterface = false;
        #endregion

        #region Custom Type
        /// <summary>
        /// One source for the merge: the path of a PDF plus the text that selects which of its
        /// pages to copy.
        /// </summary>
        public class FilePart
        {
            #region Private Fields
            private string _filePath = "";
            /// <summary>
            /// Comma-separated 1-based entries, each a single page such as "4" or an inclusive
            /// range such as "2-5". Spaces around an entry are trimmed. Empty text, or text with
            /// only commas, selects every page.
            /// </summary>
            private string _pagetoAdd = "";
            #endregion

            #region Constructors
            public FilePart()
            {
            } 
            public FilePart(string pathFile, string pageToAdd)
            {
                _filePath = pathFile;
                _pagetoAdd = pageToAdd;
            }
            #endregion

            #region Public Properties
            public string FilePath
            {
                get { return _filePath; }
                set { _filePath = value; }
            }
            public string PagetoAdd
            {
                get { return _pagetoAdd; }
                set { _pagetoAdd = value; }
            }
            #endregion
        }
        #endregion

        #region Constructors
        public MergeSpecificPDFPart()
        {
        }
        #endregion

        #region Public Properties
        public List<FilePart> Files
        {
            get { return _files; }
            set { _files = value; }
        }
        public string OutFile
        {
            get { return _outFile; }
            set { _outFile = value; }
        }
        public ActionResult Action
        {
            get { return _action; }
            set { _action = value; }
        }
        public bool ShowInterface
        {
            get { return _showInterface; }
            set { _showInterface = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Each overload sets only the fields it takes as arguments. Action and ShowInterface keep
        /// whatever values earlier calls or the properties gave them. The list reference is stored
        /// as given, not copied.
        /// </summary>
        public void MakePDFFile(List<FilePart> fileNames, string outFile)
        {
            _files = fileNames;
            _outFile = outFile;
            MakePDFFile();
        }
        public void MakePDFFile(List<FilePart> fileNames, string outFile, bool showInterface)
        {
            _files = fileNames;
            _outFile = outFile;
            _showInterface = showInterface;
            MakePDFFile();
        }
        public void MakePDFFile(List<FilePart> fileNames, string outFile, bool showInterface, ActionResult action)
        {
            _files = fileNames;
            _outFile = outFile;
            _showInterface = showInterface;
            _action = action;
            MakePDFFile();
        }
        /// <summary>
        /// Reads every source, copies its selected pages through one PdfCopy writer, closes the
        /// writer and then the document, and finally runs the post-merge action on the output file.
        /// </summary>
        public void MakePDFFile()
        {
            try
            {
                // With an empty list nothing is read or written, and control goes straight to the
                // post-merge action.
                if (_files.Count >= 1)
                {
                    int pageOffset = 0;
                    int fileIndex = 0;
                    Document document = null;
                    PdfCopy writer = null;
                    FileStream outStream = null;
                    PdfReader pageReader = null;

                    try
                    {
                    // faccio un ciclo su ogni file del mio array della classe FilePart (cioè ci sono 2 variabili, il percorso e la parte di pagine da usare)
                    while (fileIndex < _files.Count)
                    {
                        // inizializzo il lettore del pdf
                        pageReader = new PdfReader(_files[fileIndex].FilePath);

                        // Turns named destinations in the source into explicit ones before pages
                        // are copied out of this reader.
                        pageReader.ConsolidateNamedDestinations();
                        int n = pageReader.NumberOfPages;
                        pageOffset += n;

                        // leggo la grandezza del mio pdf e ci assegno il documento e lo preparo per l'unione
                        if (fileIndex == 0)
                        {
                            // Only the first file's first page, with its rotation applied, sets
                            // the initial page size. The output stream and writer are made once
                            // and are reused for every later file.
                            document = new Document(pageReader.GetPageSizeWithRotation(1));
                            outStream = new FileStream(_outFile, FileMode.Create);
                            writer = new PdfCopy(document, outStream);
                            document.Open();
                        }

                        //faccio la split tra le pagine paginandocla con virgole
                        string[] parts = _files[fileIndex].PagetoAdd.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                        // RemoveEmptyEntries makes "" and ",," both give zero parts, so both take
                        // the all-pages path.
                        if (parts.Length == 0)
                        {
                            #region Add All Page
                            int j = 0;
                            // j is incremented before use, so the pages imported are 1 to n; for n
                            // = 3 they are 1, 2 and 3.
                            while (j < n)
                            {
                                j++;
                                if(writer != null)
                                {
                                    PdfImportedPage page = writer.GetImportedPage(pageReader, j);
                                    writer.AddPage(page);
                                }
                                // Lets the Windows Forms message loop run between pages, followed
                                // by a 30 ms pause per page, in this all-pages path only.
                                System.Windows.Forms.Application.DoEvents();
                                System.Threading.Thread.Sleep(30);
                            }
                            #endregion
                        }
                        else
                        {
                            #region Add Only Specific Page
                            foreach (var partPage in parts)
                            {
                                // Range entry: the text before the first "-" is the start and the
                                // text after it is the end. Any further "-" segments are ignored.
                                if (partPage.Trim().Contains("-"))
                                {
                                    string[] arrParagTmp = partPage.Trim().Split("-".ToCharArray());
                                    // For "3-5", j starts at 2. The loop increments first, so it
                                    // imports pages 3, 4 and 5, then stops because 5 is not below
                                    // 5.
                                    int j = Convert.ToInt32(arrParagTmp[0]) - 1;
                                    // These conversions sit outside the per-page try, so
                                    // non-numeric range bounds reach the outer catch and end the
                                    // merge. A reversed range such as "5-3" starts j at 4, fails
                                    // the test at once and adds no page.
                                    while (j < Convert.ToInt32(arrParagTmp[1]))
                                    {
                                        // An exception while importing one page of a range is
                                        // caught, and the loop goes on with the next page number.
                                        try
                                        {
                                            j++;
                                            if(writer != null)
                                            {
                                                PdfImportedPage page = writer.GetImportedPage(pageReader, j);
                                                writer.AddPage(page);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        if(writer != null)
                                        {
                                            // Single page entry. Here a non-numeric value or an
                                            // out-of-range page number is caught, and only this
                                            // entry is skipped.
                                            PdfImportedPage page = writer.GetImportedPage(pageReader, Convert.ToInt32(partPage.Trim()));
                                            writer.AddPage(page);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        
                                    }
                                }
                            }
                            #endregion
                        }
                        // Each reader is closed before the next file is opened; only one source is
                        // open at a time.
                        pageReader.Close();
                        fileIndex++;
                        System.Windows.Forms.Application.DoEvents();
                    }
                    }
                    catch
                    {
                        // Passes the open reader, document and stream to CloseAfterFailure, then
                        // rethrows so the outer catch reports the error.
                        CloseAfterFailure(pageReader, document, outStream);
                        throw;
                    }

                    //chiudo il writer
                    if (writer != null)
                    {
                        // The writer is closed first, then the document, after every file has been
                        // read.
                        writer.Close();
                    }

                    // chiudo il documento
                    if (document != null)
                    {
                        document.Close();
                    }
                }

                #region Ora che ho fatto l'unione devo aprire o fare altre cose
                // The action runs whenever a file exists at this path. That includes an earlier
                // file when the list was empty.
                if (File.Exists(_outFile))
                {
                    switch (_action)
                    {
                        case ActionResult.openDocument:
                            try
                            {
                                // Create ProcessInfo object.
                                ProcessStartInfo psi = new ProcessStartInfo();
                                psi.FileName = _outFile;

                                // Set window style to Maximized.
                                psi.WindowStyle = ProcessWindowStyle.Maximized;

                                // Create process using ProcessInfo.
                                Process proc = new Process();
                                proc.StartInfo = psi;
                                // WaitForExit blocks this thread until the started process exits,
                                // so MakePDFFile does not return until then.
                                proc.Start();

                                // Release references.
                                proc.WaitForExit();
                                psi = null;
                                proc.Dispose();
                                proc.Close();
                                proc = null;
                            }
                            catch (Exception ex)
                            {
                                
                            }
                            break;
                        case ActionResult.openAndPrintDocument:
                            try
                            {
                                // Create ProcessInfo object.
                                ProcessStartInfo psi = new ProcessStartInfo();
                                psi.FileName = _outFile;

                                // Set window style to Maximized.
                                psi.WindowStyle = ProcessWindowStyle.Maximized;
                                // The "print" verb asks the program registered for the file type
                                // to print it, in a maximized window.
                                psi.Verb = "print";

                                // Create process using ProcessInfo.
                                Process proc = new Process();
                                proc.StartInfo = psi;
                                proc.Start();

                                // Release references.
                                proc.WaitForExit();
                                psi = null;
                                proc.Dispose();
                                proc.Close();
                                proc = null;
                            }
                            catch (Exception ex)
                            {
                                
                            }
                            break;
                        case ActionResult.printWithoutOpen:
                            try
                            {
                                ProcessStartInfo psi = new ProcessStartInfo();
                                psi.FileName = _outFile;
                                // Same print verb, but the started window is hidden.
                                psi.WindowStyle = ProcessWindowStyle.Hidden;
                                psi.Verb = "print";
                                
                                Process proc = new Process();
                                proc.StartInfo = psi;
                                proc.Start();
                                
                                proc.WaitForExit();
                                psi = null;
                                proc.Dispose();
                                proc.Close();
                                proc = null;
                            }
                            catch (Exception ex)
                            {
                                
                            }
                            break;
                    }
                }
                #endregion
            }
            catch (Exception exc)
            {
                // Any exception from the merge or the action setup ends here as a message box with
                // the exception text. The caller sees a normal return.
                System.Windows.Forms.MessageBox.Show(exc.Message, "PDF Merge", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        #endregion
    }
}
