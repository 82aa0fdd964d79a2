/*
 * Static helpers shared across the application: language and caller enums, report label binding, a
 * shared wait form, image and byte-array conversion and resizing, message display, folder
 * clearing, locale-tolerant number parsing, currency format strings, disclaimer stamping on images
 * and page-number text. The only shared mutable state here is the static AttesaFRM, which
 * GetAttesaFRM refreshes through AttivaAttesa before handing it out. The page-number text depends
 * on XML_TO_DATASET._showCover and message display depends on flags in Program, so those must be
 * set before the helpers are called. Most methods catch their own exceptions and either log them
 * through FPDLogError or return null, 0 or the input unchanged.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;
using System.Reflection.Emit;
using FPOffer.DATA_EXCHANGE;

namespace FPOffer.Utility
{
    public class MyRtfObject
    {
        public string RtfSplitContent { get; set; }
    }

    public static class Utility
    {
        /// <summary>
        /// Values line up one to one with the LINGUA codes (Italiano and ITA are 0, through
        /// Español_colombiano and COL at 17), so casting through int moves between a language's
        /// display name and its code.
        /// </summary>
        public enum LINGUE { Italiano = 0,
                             English = 1,
                             Português_brasileiro = 2,
                             Deutsch = 3,
                             Français = 4,
                             Español = 5,
                             ελληνικά = 6,
                             Português = 7,
                             Pусский = 8,
                             Polski = 9,
                             Hrvatski = 10,
                             Slovenšcina = 11,
                             български = 12,
                             Türkçe = 13,
                             Català = 14,
                             Cesky = 15,
                             中國的 = 16,
                             Español_colombiano  = 17
                            }
        /// <summary>
        /// Same codes and values as LINGUA, so an int cast between the two keeps the language.
        /// </summary>
        public enum LINGUA_FPPRO { ITA = 0,
                                   ENG = 1,
                                   BRA = 2,
                                   DEU = 3,
                                   FRA = 4,
                                   ESP = 5,
                                   GRE = 6,
                                   POR = 7,
                                   RUS = 8,
                                   POL = 9,
                                   CRO = 10,
                                   SLO = 11,
                                   BUL = 12,
                                   TUR = 13,
                                   CTN = 14,
                                   CZK = 15,
                                   CHI = 16,
                                   COL = 17
                                 }

        /// <summary>
        /// Same codes and values as LINGUA and LINGUA_FPPRO.
        /// </summary>
        public enum LINGUA_MIVEMEX { ITA = 0,
                                   ENG = 1,
                                   BRA = 2,
                                   DEU = 3,
                                   FRA = 4,
                                   ESP = 5,
                                   GRE = 6,
                                   POR = 7,
                                   RUS = 8,
                                   POL = 9,
                                   CRO = 10,
                                   SLO = 11,
                                   BUL = 12,
                                   TUR = 13,
                                   CTN = 14,
                                   CZK = 15,
                                   CHI = 16,
                                   COL = 17
                                 }
        /// <summary>
        /// Only codes 0 to 6 are defined here, so casting a LINGUA value above 6 gives an unnamed
        /// enum value rather than a member.
        /// </summary>
        public enum LINGUA_FPDEALER { ITA = 0,
                                   ENG = 1,
                                   BRA = 2,
                                   DEU = 3,
                                   FRA = 4,
                                   ESP = 5,
                                   GRE = 6
                                 }
        /// <summary>
        /// Implicit values 0, 1 and 2, so ERROR is also the enum's default value.
        /// </summary>
        public enum SAVE_TYPE_MODEL { ERROR, INSERT_INTO, UPDATE };
        public enum LINGUA { ITA = 0,
                            ENG = 1,
                            BRA = 2,
                            DEU = 3,
                            FRA = 4,
                            ESP = 5,
                            GRE = 6,
                            POR = 7,
                            RUS = 8,
                            POL = 9,
                            CRO = 10,
                            SLO = 11,
                            BUL = 12,
                            TUR = 13,
                            CTN = 14,
                            CZK = 15,
                            CHI = 16,
                            COL = 17}

        /// <summary>
        /// These numeric values are the same ids that getIdSwCaller returns for each member.
        /// </summary>
        public enum SOFTWARE_CHIAMANTE { FP_PRO = 0, MIVEMEX = 1, FP_DEALER_NET = 2 }

        /// <summary>
        /// Returns the enum's numeric value; the default branch is unreachable for the three
        /// defined members, and any other value yields 0.
        /// </summary>
        /// <summary>
        /// Binds the label's Text to dataMember, replacing its Text binding rather than adding a
        /// second one; a report's row handler may call it on every row.
        /// </summary>
        public static void setTextBinding(XRLabel label, string dataMember)
        {
            // Looks up the existing binding by property name; the null check below covers a label
            // that has no Text binding yet.
            XRBinding binding = label.DataBindings["Text"];
            // When a binding with the same member already exists, nothing is touched.
            if (binding == null || binding.DataMember != dataMember)
            {
                if (binding != null)
                    label.DataBindings.Remove(binding);
                // The null data source leaves the member to be resolved against the report's own
                // data source.
                label.DataBindings.Add(new XRBinding("Text", null, dataMember));
            }
        }

        public static int getIdSwCaller(Utility.SOFTWARE_CHIAMANTE swCaller)
        {
            // 0 is both FP_PRO's id and the fallback, so an out-of-range cast value cannot be told
            // apart from FP_PRO.
            int result = 0;
            try
            {
                switch (swCaller)
                {
                    case Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        result = 0;
                        break;
                    case Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                        result = 1;
                        break;
                    case Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        result = 2;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }  

        /// <summary>
        /// Created once when the class is first used and shared by every caller.
        /// </summary>
        static public waitForm AttesaFRM = new waitForm();

        //GESTIONE CORRETTA DELLA FORM DI ATTESA
        static public waitForm GetAttesaFRM()
        {
            // Makes sure the shared form is neither null nor disposed before giving it out.
            AttivaAttesa();
            return AttesaFRM;
        }
        //verifica che AttesaFRM sia definito, altrimenti lo instanzia e lo visualizza
        static public void AttivaAttesa()
        {
            if (AttesaFRM == null)
            {
                AttesaFRM = new waitForm();
            }
            else
            {
                // A disposed form cannot be shown again, so a closed one is replaced with a fresh
                // instance.
                if (AttesaFRM.IsDisposed) AttesaFRM = new waitForm();
            }
        }

        public static byte[] getByteArrayFromPictureEdit(PictureEdit pe)
        {
            // pe.Image is read outside any try, so a null pe throws here, while a null image
            // returns null.
            return (getByteArrayFromImage(pe.Image));
        }

        public static byte[] getByteArrayFromImage(System.Drawing.Image img)
        {
            try
            {
                if (img != null)
                {
                    // The converter for Bitmap serializes the image to its encoded bytes.
                    System.ComponentModel.TypeConverter tc = TypeDescriptor.GetConverter(typeof(System.Drawing.Bitmap));
                    return (Byte[])tc.ConvertTo(img, typeof(Byte[]));
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // A conversion failure returns null, the same as null input, so callers cannot
                // tell the two apart.
                return null;
            }
        }

        public static byte[] getByteArrayFromFileName(String fileName)
        {
            try
            {
                if (fileName != null)
                {
                    if (System.IO.File.Exists(fileName))
                    {
                        System.ComponentModel.TypeConverter tc = TypeDescriptor.GetConverter(typeof(System.Drawing.Bitmap));
                        // A null name, a missing file and an unreadable image each end in null.
                        return (Byte[])tc.ConvertTo(Image.FromFile(fileName), typeof(Byte[]));
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static System.Drawing.Image getImageFromByteArray(byte[] byteArrayIn)
        {
            try
            {
                if (byteArrayIn != null)
                {
                    // The stream is left open because Image.FromStream needs it to stay readable
                    // for the image's whole lifetime.
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(byteArrayIn);
                    System.Drawing.Image returnImage = System.Drawing.Image.FromStream(ms);
                    return returnImage;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static System.Drawing.Image resizeImage(int newWidth, int newHeight, System.Drawing.Image imgPhoto)
        {
            // Stretches to fill the target box without keeping the aspect ratio.
            return resizeImage(newWidth, newHeight, imgPhoto, false);
        }

        public static System.Drawing.Image resizeImage(int newWidth, int newHeight, System.Drawing.Image imgPhoto, Boolean mantieniProporzioni)
        {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;
            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            // Both scale factors are computed and the smaller one is used, with the leftover space
            // centred on the other axis. Example: a 400x200 source into 100x100 gives W 0.25 and H
            // 0.5, so nPercent is 0.25, destY is (100 - 50) / 2 = 25, and the image is drawn at
            // 0,25 with size 100x50.
            nPercentW = ((float)newWidth / (float)sourceWidth);
            nPercentH = ((float)newHeight / (float)sourceHeight);
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                destX = System.Convert.ToInt16((newWidth - (sourceWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((newHeight - (sourceHeight * nPercent)) / 2);
            }

            // Truncated toward zero, so the drawn area can be a pixel short of the box.
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            // The result is always exactly newWidth by newHeight, at 24 bits per pixel with no
            // alpha.
            System.Drawing.Bitmap bmPhoto = new System.Drawing.Bitmap(newWidth, newHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

            System.Drawing.Graphics grPhoto = System.Drawing.Graphics.FromImage(bmPhoto);
            // The white fill shows as the bands around a proportional image.
            grPhoto.Clear(Color.White);
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // Only the proportional branch uses the offsets computed above; the other stretches
            // the source over the whole bitmap.
            if (mantieniProporzioni)
            {
                grPhoto.DrawImage(imgPhoto,
                new System.Drawing.Rectangle(destX, destY, destWidth, destHeight),
                new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                System.Drawing.GraphicsUnit.Pixel);
            }
            else
            {
                grPhoto.DrawImage(imgPhoto,
                new System.Drawing.Rectangle(0, 0, bmPhoto.Width, bmPhoto.Height),
                new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                System.Drawing.GraphicsUnit.Pixel);
            }

            grPhoto.Dispose();
            // The input image is disposed, so the caller must not use it afterward; passing a
            // control's own Image leaves that control holding a disposed image.
            imgPhoto.Dispose();

            return bmPhoto;
        }

        /// <summary>
        /// Visualizza un messaggio sia su GUI sia su Service
        /// </summary>
        /// <param name="body">messaggio</param>
        /// <param name="head">titolo finestra</param>
        /// <param name="mbb">bottoni</param>
        /// <param name="mbi">icone</param>
        public static void msg(String body,
                               String head,
                               MessageBoxButtons mbb,
                               MessageBoxIcon mbi)
        {
            try
            {
                // The dialog is shown only for a desktop run with _SHOW_MSG_MAIN set; every branch
                // logs the message with type MSG_WEB_APPLICATION.
                if (!Program._IS_WEB_APPLICATION)
                {
                    if (Program._SHOW_MSG_MAIN)
                    {
                        // An empty title is replaced with the application name, but only on the
                        // dialog path; the logs get head as passed.
                        head = (head == "") ? Properties.Resources.NOME_APPLICAZIONE : head;
                        // Blocks until the user closes the box, and the chosen button is
                        // discarded.
                        System.Windows.Forms.MessageBox.Show(body, head, mbb, mbi);
                        FPDLogError.writeLogMessage(body, head, Log.LogMsgType.MSG_WEB_APPLICATION);
                    }
                    else
                    {
                        FPDLogError.writeLogMessage(body, head, Log.LogMsgType.MSG_WEB_APPLICATION);
                    }
                }
                else
                {
                    FPDLogError.writeLogMessage(body, head, Log.LogMsgType.MSG_WEB_APPLICATION);
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, Properties.Resources.NOME_APPLICAZIONE, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Funzione che pulisce la cartella specificata e tutte le sue sottocartelle
        /// </summary>
        /// <param name="FolderName">percorso completo della cartella da pulire</param>
        public static void clearFolder(string FolderName)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(FolderName);

                // Files go first, then each subfolder is emptied recursively and deleted, while
                // the folder passed in is kept.
                foreach (FileInfo fi in dir.GetFiles())
                {
                    fi.Delete();
                }

                foreach (DirectoryInfo di in dir.GetDirectories())
                {
                    clearFolder(di.FullName);
                    di.Delete();
                }
            }
            catch (Exception ex)
            {
                // The try wraps both loops, so the first failing deletion ends the walk at this
                // level; a failure in an inner call leaves that folder non-empty, so the parent's
                // di.Delete then fails as well.
                FPDLogError.writeLogMessage(ex.Message, Properties.Resources.NOME_APPLICAZIONE, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// The last '.' or ',' found is taken as the decimal separator, the other mark is removed
        /// as grouping, and every occurrence of the decimal one is replaced with the culture's
        /// currency decimal separator, then spaces are removed. So "1.234,5" under it-IT becomes
        /// "1234,5". Unparsable text gives 0, and a null value throws.
        /// </summary>
        public static double getDoubleFromString(String valore, CultureInfo ci)
        {
            // With no culture given, the thread's UI culture is used both for the separator and
            // for parsing.
            if (ci == null) { ci = Thread.CurrentThread.CurrentUICulture; }
            double result = 0;
            String separatore = "";
            char[] chars = valore.ToCharArray();
            // Example: "1,234.5" under it-IT ends in '.', so ',' is removed and '.' becomes ','
            // giving 1234.5. A lone "1.234" is read as a decimal, 1.234, and not as a thousand.
            foreach (char c in System.Linq.Enumerable.Reverse(chars))
            {
                if (c.ToString().Equals("."))
                {
                    separatore = ".";
                    break;
                }
                else if (c.ToString().Equals(","))
                {
                    separatore = ",";
                    break;
                }
            }
            if (!separatore.Equals(""))
            {
                valore = valore.Replace(separatore.Equals(".") ? "," : ".", "");
                valore = valore.Replace(separatore, ci.NumberFormat.CurrencyDecimalSeparator);
            }
            valore = valore.Replace(" ", "");
            // NumberStyles.Any also accepts currency symbols, signs and parentheses; on failure
            // result stays 0.
            double.TryParse(valore, NumberStyles.Any, ci, out result);
            return result;
        }

        /// <summary>
        /// Builds a .NET custom numeric format: ',' between digit placeholders turns on grouping
        /// and '.' marks the decimal point, both rendered with the culture's separators. Example:
        /// true, 2, "€" gives "€###,###,###,##0.00", and false, 0, "" gives "###########0". A null
        /// symbol throws.
        /// </summary>
        public static String getFormatStringCurrency(Boolean showGroupSeparatore, int numeberDecimal, String simboloValuta)
        {
            String result = "";
            if (!simboloValuta.Equals("")) { result += simboloValuta; }
            if (showGroupSeparatore)
            {
                result += "###,###,###,##0";
            }
            else
            {
                result += "###########0";
            }
            if (numeberDecimal > 0)
            {
                result += ".";
                // Appends one '0' per decimal place; zero or negative counts add no decimal part.
                result = result.PadRight(result.Length + numeberDecimal, char.Parse("0"));
            }
            return result;
        }

        /// <summary>
        ///Aggiunge del testo all'immagine generata
        /// </summary>
        /// <param name="source">Image.</param>
        /// <param name="ancor">Ancora</param>
        /// <param name="testo">Text.</param>
        /// <param name="fnt">Font.</param>
        /// <returns>Image</returns>
        public static System.Drawing.Image AggiungiDisclaimer(System.Drawing.Image source, AnchorStyles ancor, String testo, Font fnt)
        {

            try
            {
                // Draws straight onto source, so the caller's image is changed and the same
                // instance is returned.
                Graphics graph = Graphics.FromImage(source);

                // The band is one centimetre tall at the image's vertical DPI, for example 37
                // pixels at 96 DPI.
                int cr = CentimeterToPixel(1, graph);
                System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                // Only exactly Top or Bottom draws; any other value, including combined flags such
                // as Top with Left, leaves the image as it was.
                if (ancor == AnchorStyles.Top)
                {
                    graph.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, source.Width, cr));
                    graph.DrawString(testo, fnt, new SolidBrush(Color.Black), new RectangleF(0, 0, source.Width, cr), stringFormat);
                }
                else if (ancor == AnchorStyles.Bottom)
                {
                    graph.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, source.Height - cr, source.Width, cr));
                    graph.DrawString(testo, fnt, new SolidBrush(Color.Black), new RectangleF(0, source.Height - cr, source.Width, cr), stringFormat);
                }

                // Save records the graphics state; it does not write the image anywhere.
                graph.Save();

            }
            catch (Exception ex)
            {
            }
            // After an exception the same image is returned with whatever was drawn before the
            // failure.
            return source;
        }


        public static int CentimeterToPixel(double Centimeter, System.Drawing.Graphics g)
        {
            double pixel = -1; 
            // Centimetres times dots per inch over 2.54 centimetres per inch, then truncated by
            // the int cast.
            pixel = Centimeter * g.DpiY / 2.54; 
            return (int)pixel; 
        }

        public static String getPageNumber(int PageIndex, int PageCount)
        {
            // Default when _showCover is empty, shorter than two characters or an unlisted code.
            // Example with PageIndex 3 and PageCount 10: "01" gives "4 / 9", "10" gives "3 / 9",
            // "00" gives "4 / 10", and anything else "3 / 8".
            String pageString = PageIndex.ToString() + " / " + (PageCount - 2).ToString();
            try
            {
                // A null _showCover throws here; the catch logs it and the default text is
                // returned.
                if (!(XML_TO_DATASET._showCover.Equals("")) && !(XML_TO_DATASET._showCover.Length < 2))
                {
                    if (XML_TO_DATASET._showCover.Equals("01"))
                    {
                        pageString = (PageIndex + 1).ToString() + " / " + (PageCount - 1).ToString();
                    }
                    else if (XML_TO_DATASET._showCover.Equals("10"))
                    {
                        pageString = (PageIndex).ToString() + " / " + (PageCount - 1).ToString();
                    }
                    else if (XML_TO_DATASET._showCover.Equals("00"))
                    {
                        pageString = (PageIndex + 1).ToString() + " / " + (PageCount).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return pageString;
        }
    }
}
