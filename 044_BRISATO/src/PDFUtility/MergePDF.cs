/*
 * Merges several PDF files into one with iTextSharp and can then open or print the result through
 * the shell. The MergePDFFile overloads store their arguments in fields and call the parameterless
 * CombineMultiplePDFs. That method copies every page of each input, in list order, into the
 * output, then runs the chosen ActionResult on the finished file. If copying fails,
 * Generic.CloseAfterFailure releases the open reader, document and stream before the error is
 * rethrown and shown in a message box.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;

namespace PDFUtility
{
    public class Generic
    {        
        /// <summary>
        /// MergeMultipleFiles has no case in the action switch, so it ends like none, with no
        /// follow-up.
        /// </summary>
        public enum ActionResult
        {
            none, openDocument, openAndPrintDocument, printWithoutOpen, MergeMultipleFiles
        }

        /// <summary>
        /// After a merge fails part way, closes what it had open, so the output file is not left
        /// locked. A document with no page yet throws on Close; that is ignored.
        /// </summary>
        public static void CloseAfterFailure(PdfReader reader, Document document, FileStream output)
        {
            if (reader != null)
                reader.Close();
            try
            {
                if (document != null)
                    document.Close();
            }
            catch
            {
            }
            if (output != null)
                output.Close();
        }
    }

    /// <summary>
    /// Settings live in fields that persist between calls, so an overload that does not take
    /// showInterface or action reuses the values left by an earlier call or property set.
    /// </summary>
    public class MergePDFFile
    {
       private List<string> _fileNames = new List<string>();
       private string _outFile = "";
       private bool _showInterface = false;
       private Generic.ActionResult _action = Generic.ActionResult.none;
        


       public  List<string> FileNames { get { return _fileNames; } set { _fileNames = value; } }
       public string OutFile { get { return _outFile; } set { _outFile = value; } }
       public bool ShowInterface { get { return _showInterface; } set { _showInterface = value; } }
       public Generic.ActionResult Action { get { return _action; } set { _action = value; } }




        /// <summary>
        /// Example: after a call with openDocument, this overload still opens the new file, because
        /// _action is not reset.
        /// </summary>
        public void CombineMultiplePDFs(List<string> fileNames, string outFile)
        {            
            _fileNames = fileNames;
            _outFile = outFile;
            CombineMultiplePDFs();          
        }

        public void CombineMultiplePDFs(List<string> fileNames, string outFile,bool showInterface)
        {
            _fileNames = fileNames;
            _outFile = outFile;
            _showInterface = showInterface;
            CombineMultiplePDFs();
            
        }

        public void CombineMultiplePDFs(List<string> fileNames, string outFile,bool showInterface,Generic.ActionResult action)
        {
            _fileNames = fileNames;
            _outFile = outFile;
            _showInterface = showInterface;
            _action = action;            
            CombineMultiplePDFs();

        }



        public void CombineMultiplePDFs()
        {
            // Any exception, including the one rethrown after cleanup, ends in the message box at
            // the bottom, and the follow-up action is then skipped.
            try
            {
                // With one file or none nothing is merged, but the action below still runs on
                // whatever file already exists at _outFile.
                if (_fileNames.Count > 1)
                {
                    // Running total of pages read, e.g. inputs of 3 and 5 pages give 8.
                    int pageOffset = 0;
                    int fileIndex = 0;

                    Document document = null;
                    PdfCopy writer = null;
                    FileStream outStream = null;
                    PdfReader reader = null;
                    try
                    {
                    while (fileIndex < _fileNames.Count)
                    {
                        reader = new PdfReader(_fileNames[fileIndex]);
                        reader.ConsolidateNamedDestinations();
                        int n = reader.NumberOfPages;
                        pageOffset += n;

                        // The output stream is opened only after the first input is read, so if
                        // that input cannot be opened, an existing file at _outFile is not
                        // truncated by FileMode.Create. The first page's size with rotation sets
                        // the document's initial size.
                        if (fileIndex == 0)
                        {
                            document = new Document(reader.GetPageSizeWithRotation(1));
                            outStream = new FileStream(_outFile, FileMode.Create);
                            writer = new PdfCopy(document, outStream);
                            document.Open();
                        }

                        
                        int i = 0;
                        // i is incremented before use because PDF page numbers start at 1; n = 3
                        // imports pages 1, 2 and 3.
                        while (i < n)
                        {
                            i++;
                            if (writer != null)
                            {
                                PdfImportedPage page = writer.GetImportedPage(reader, i);
                                writer.AddPage(page);   
                            }
                            // DoEvents keeps the window responsive during a long merge; the 30 ms
                            // pause per page adds about 3 seconds for 100 pages.
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(30);
                        }
                        // Each reader is closed once its pages are copied and before the next file
                        // is opened, so at most one input is open at a time.
                        reader.Close();
                        fileIndex++;
                        Application.DoEvents();
                    }
                    }
                    catch
                    {
                        Generic.CloseAfterFailure(reader, document, outStream);
                        throw;
                    }
                    // Closing the document completes the output file, so the actions below must
                    // come after this to see the full file.
                    if (writer != null)
                        writer.Close();
                    if (document != null)
                        document.Close();
                }

                // The check lets a merge that wrote nothing skip the action instead of starting a
                // process on a missing file.
                if (File.Exists(_outFile))
                {                        
                    if (_action != Generic.ActionResult.none)
                    {
                        switch (_action)
                        {
                            // Opens the file with its associated program. WaitForExit blocks this
                            // thread until that program exits, and any failure to start is caught
                            // silently.
                            case Generic.ActionResult.openDocument:
                                try
                                {
                                    ProcessStartInfo psi = new ProcessStartInfo();
                                    psi.FileName = _outFile;
                                    psi.WindowStyle = ProcessWindowStyle.Maximized;                                    

                                    Process reportPrintStartprocess = new Process();
                                    reportPrintStartprocess.StartInfo = psi;
                                    reportPrintStartprocess.Start();
                                    reportPrintStartprocess.WaitForExit();

                                    psi = null;
                                    reportPrintStartprocess.Dispose();
                                    reportPrintStartprocess.Close();
                                    reportPrintStartprocess = null;
                                }
                                catch (Exception ex) { }
                                break;
                            case Generic.ActionResult.openAndPrintDocument:
                                try
                                {
                                    ProcessStartInfo psi = new ProcessStartInfo();
                                    psi.FileName = _outFile;
                                    psi.WindowStyle = ProcessWindowStyle.Maximized;
                                    // The print verb asks the associated program to print, with
                                    // its window shown maximized, unlike printWithoutOpen.
                                    psi.Verb = "print";

                                    Process reportPrintStartprocess = new Process();
                                    reportPrintStartprocess.StartInfo = psi;
                                    reportPrintStartprocess.Start();
                                    reportPrintStartprocess.WaitForExit();

                                    psi = null;
                                    reportPrintStartprocess.Dispose();
                                    reportPrintStartprocess.Close();
                                    reportPrintStartprocess = null;
                                }
                                catch (Exception ex) { }
                                break;
                            case Generic.ActionResult.printWithoutOpen:
                                try
                                {
                                    ProcessStartInfo psi = new ProcessStartInfo();
                                    psi.FileName = _outFile;
                                    // Same print verb with a hidden window; the call still waits
                                    // for the printing process to exit.
                                    psi.WindowStyle = ProcessWindowStyle.Hidden;
                                    psi.Verb = "print";

                                    Process reportPrintStartprocess = new Process();
                                    reportPrintStartprocess.StartInfo = psi;
                                    reportPrintStartprocess.Start();
                                    reportPrintStartprocess.WaitForExit();

                                    psi = null;
                                    reportPrintStartprocess.Dispose();
                                    reportPrintStartprocess.Close();
                                    reportPrintStartprocess = null;
                                }
                                catch (Exception ex) { }
                                break;
                        }

                    
                    }
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message, "PDF Merge", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }

            
        }



    }
}
