/*
 * Lets the user pick one image file for a given resource folder and, for three of those folders,
 * copies a file picked elsewhere into that folder. OpenFileDialog_SelectPicture sets up the dialog
 * from the RestoreRisorseEsterne.ForlderName value and closes the shared wait form. It then hands
 * the dialog to Invoker, which shows it on its own STA thread while the calling thread waits on
 * Join. The chosen path then drives the copy step, and the method returns that path, or an empty
 * string on cancel.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using MySql.Data;
using MySql.Data.MySqlClient;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using FPOffer;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Drawing.Imaging;
using DevExpress.XtraPivotGrid;
using System.Security.Cryptography;
using System.ServiceModel;
using FPOffer.Translator;
using BRISATO;

namespace FPOffer.Utility
{
    /// <summary>
    /// Holds no state; it only groups the picture selection helper.
    /// </summary>
    public static class CommonEvents
    {

        /// <summary>
        /// Apertura finestra dialoge esplora risorse per scegliere solo immagini
        /// </summary>
        /// <param name="fn">enum che indica la destinazione dell'immagine</param>
        /// <returns>percorso dell'immagine scelta, vuoto se nessuna</returns>
        public static string OpenFileDialog_SelectPicture(RestoreRisorseEsterne.ForlderName fn)
        {
            
                // Stays empty when the user cancels, and is returned unchanged if an exception is
                // thrown before the chosen path is read.
                string geturl = "";
                // Every exception is swallowed; because geturl is set before the copy, a failed
                // File.Copy still returns the chosen path.
                try
                {
                    //Apertura finestra dialoge esplora risorse per scegliere solo immagini
                    /*------------------------------------------------------------------------------*/
                    OpenFileDialog ofd = new OpenFileDialog();
                    // Each case sets the starting folder and a translated title; an enum value
                    // with no case leaves InitialDirectory empty, which StartsWith treats as a
                    // prefix of every path, so nothing is copied.
                    switch (fn)
                    {
                        case RestoreRisorseEsterne.ForlderName.LOGO:

                            ofd.InitialDirectory = RestoreRisorseEsterne._PATH_FOLDER_LOGO;
                            ofd.Title = "Seleziona immagine LOGO";
                            ofd.Title = LanguageTranslate.LanguageMessage("ID_SCEGLI_IMMAGINE") + ": " + LanguageTranslate.LanguageMessage("ID_Logo");

                            break;

                        case RestoreRisorseEsterne.ForlderName.COMPANY:

                            ofd.InitialDirectory = RestoreRisorseEsterne._PATH_FOLDER_COMPANY;
                            ofd.Title = "Seleziona immagine COMPANY";
                            ofd.Title = LanguageTranslate.LanguageMessage("ID_SCEGLI_IMMAGINE") + ": " + LanguageTranslate.LanguageMessage("ID_PresentazioneAzienda");

                            break;

                        case RestoreRisorseEsterne.ForlderName.COVER:

                            ofd.InitialDirectory = RestoreRisorseEsterne._PATH_FOLDER_COVER;
                            ofd.Title = "Seleziona immagine COVER";
                            ofd.Title = LanguageTranslate.LanguageMessage("ID_SCEGLI_IMMAGINE") + ": " + LanguageTranslate.LanguageMessage("ID_CoverFrontale") + " - " + LanguageTranslate.LanguageMessage("ID_CoverPosteriore");
                            break;

                        case RestoreRisorseEsterne.ForlderName.PAGE:

                            ofd.InitialDirectory = RestoreRisorseEsterne._PATH_FOLDER_PAGE;
                            ofd.Title = "Seleziona immagine STYLE PAGE";
                            ofd.Title = LanguageTranslate.LanguageMessage("ID_SCEGLI_IMMAGINE") + ": " + LanguageTranslate.LanguageMessage("ID_StileDocumento");
                            break;

                        case RestoreRisorseEsterne.ForlderName.SERIE_190x75:

                            ofd.InitialDirectory = RestoreRisorseEsterne._PATH_FOLDER_SERIE_190x75;
                            ofd.Title = "Seleziona immagine SERIE_190x75";
                            ofd.Title = LanguageTranslate.LanguageMessage("ID_SCEGLI_IMMAGINE") + ": " + LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE");
                            break;

                        case RestoreRisorseEsterne.ForlderName.SERIE_190x105:

                            ofd.InitialDirectory = RestoreRisorseEsterne._PATH_FOLDER_SERIE_190x105;
                            ofd.Title = "Seleziona immagine SERIE_190x105";
                            ofd.Title = LanguageTranslate.LanguageMessage("ID_SCEGLI_IMMAGINE") + ": " + LanguageTranslate.LanguageMessage("ID_RENDERING_COMMERCIALI");
                            break;

                        case RestoreRisorseEsterne.ForlderName.SERIE_AP_185X216:

                            ofd.InitialDirectory = RestoreRisorseEsterne._PATH_FOLDER_SERIE_AP_185X216;
                            ofd.Title = "Seleziona immagine SERIE_AP_185X216";
                            ofd.Title = LanguageTranslate.LanguageMessage("ID_SCEGLI_IMMAGINE") + ": " + LanguageTranslate.LanguageMessage("ID_ALTRE_PRESTAZIONI_1") + " - " + LanguageTranslate.LanguageMessage("ID_ALTRE_PRESTAZIONI_2") + " - " + LanguageTranslate.LanguageMessage("ID_ALTRE_PRESTAZIONI_3");
                            break;
                    }

                    string filename = "";
                    // Only bmp, jpg, png and gif files can be picked, one at a time.
                    ofd.Filter = "Image Files (*.bmp, *.jpg, *.png, *.gif)|*.bmp;*.jpg;*.png;*.gif";
                    ofd.Multiselect = false;

                    // The topmost wait form is closed first so it does not cover the dialog while
                    // the user browses.
                    waitForm fa = Utility.GetAttesaFRM();
                    fa.ChiudiAttesa();

                    // Invoker shows the dialog on a new STA thread and blocks here until it
                    // closes, so ofd.FileName is read only after the dialog has finished.
                    Invoker invoker = new Invoker(ofd);
                    if (invoker.Invoke() == DialogResult.OK)
                    {
                        filename = ofd.FileName;
                    }

                    geturl = filename;
                    if (!geturl.Equals(""))
                    {
                        // Plain case-sensitive prefix test: with InitialDirectory C:\Img, a pick
                        // of C:\Img\a.png skips every copy below, while D:\a.png goes on to the
                        // folder checks.
                        if (geturl.StartsWith(ofd.InitialDirectory) == false)
                        {
                            //COPIA L'IMMAGINE SCELTA NELLA CARTELLA DI DESTINAZIONE
                            if (fn == RestoreRisorseEsterne.ForlderName.LOGO)
                            {

                                if (System.IO.File.Exists(filename) == true)
                                {
                                    // Compares the exact parent folder; the copy keeps the file
                                    // name and overwrites a same-named file, e.g. D:\a.png becomes
                                    // the logo folder plus \a.png.
                                    if (System.IO.Path.GetDirectoryName(filename).Equals(RestoreRisorseEsterne._PATH_FOLDER_LOGO) == false)
                                        System.IO.File.Copy(geturl, RestoreRisorseEsterne._PATH_FOLDER_LOGO + "\\" + System.IO.Path.GetFileName(filename), true);
                                }

                            }

                            // Only LOGO, SERIE_190x75 and SERIE_190x105 picks are copied; other
                            // folders just return the path wherever the file lies.
                            if (fn == RestoreRisorseEsterne.ForlderName.SERIE_190x75)
                            {

                                if (System.IO.File.Exists(filename) == true)
                                {
                                    if (System.IO.Path.GetDirectoryName(filename).Equals(RestoreRisorseEsterne._PATH_FOLDER_SERIE_190x75) == false)
                                        System.IO.File.Copy(geturl, RestoreRisorseEsterne._PATH_FOLDER_SERIE_190x75 + "\\" + System.IO.Path.GetFileName(filename), true);
                                }

                            }

                            if (fn == RestoreRisorseEsterne.ForlderName.SERIE_190x105)
                            {

                                if (System.IO.File.Exists(filename) == true)
                                {
                                    if (System.IO.Path.GetDirectoryName(filename).Equals(RestoreRisorseEsterne._PATH_FOLDER_SERIE_190x105) == false)
                                        System.IO.File.Copy(geturl, RestoreRisorseEsterne._PATH_FOLDER_SERIE_190x105 + "\\" + System.IO.Path.GetFileName(filename), true);
                                }

                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Returns the path the user chose, not the path of any copy made above.
                return geturl;

        }
        

    }

    /// <summary>
    /// Shows a CommonDialog modally on a dedicated single-threaded-apartment thread and reports its
    /// result to the caller.
    /// </summary>
    public class Invoker
        {
            public CommonDialog InvokeDialog = null;
            private Thread InvokeThread = null;
            private DialogResult InvokeResult;

            public Invoker(CommonDialog dialog)
            {
                // set the dialog we are going to invoke
                InvokeDialog = dialog;
                // The thread is created here but started only by Invoke, so each Invoker can show
                // its dialog once, because a Thread cannot be restarted.
                InvokeThread = new Thread(new ThreadStart(InvokeMethod));
                // Common file dialogs need an STA thread, and the apartment state must be set
                // before Start.
                InvokeThread.SetApartmentState(ApartmentState.STA);
                InvokeResult = DialogResult.None;
            }

            public DialogResult Invoke()
            {
                // Join makes the call synchronous: InvokeResult is written by the dialog thread
                // and read only after that thread ends.
                InvokeThread.Start();
                InvokeThread.Join();
                return InvokeResult;
            }

            private void InvokeMethod()
            {
                // ShowDialog is called with no owner window, so the dialog is not attached to any
                // form of the calling thread.
                InvokeResult = InvokeDialog.ShowDialog();
            }
        }
}
