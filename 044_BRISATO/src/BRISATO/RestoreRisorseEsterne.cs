/*
 * Rebuilds the program's default style and database folders from zip archives stored as byte-array
 * resources, and looks up feature icons in those folders. RestoreDefaultForlder picks the
 * destination path for a folder name and hands it to restoreFolder. restoreFolder writes the
 * matching resource to a zip in a scratch folder, unpacks it there with ExtractZipFileIntoFolder,
 * copies the result into the destination and deletes the scratch folder. The public static path
 * fields are shared by restore and icon lookup: they are built from Utility.RootPath when the
 * class's statics initialize, and in web mode each icon method rewrites its own path field on
 * every call. Every public method swallows exceptions, so a failure shows up only as missing files
 * or a null image.
 */
using System;
using System.Resources;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using System.Drawing;

namespace BRISATO
{
    public class RestoreRisorseEsterne
    {
        /// <summary>
        /// Member names are used as folder names, and restoreFolder upper-cases them to find the
        /// zip resource, so LOGO reads the byte resource LOGO. Only members with a case in
        /// RestoreDefaultForlder can be restored; SERIE_190x75 is a separate enum value from
        /// SERIE_190X75 and, like SERIE_190x105, has no case there.
        /// </summary>
        public enum ForlderName
        {
            LOGO,FLAG,SEZIONI,TESTI,CARATTERISTICHE_TECNICHE,
            CARATTERISTICHE_TECNICHE_MIVEMEX,COMPANY,COVER,PAGE,SERIE_190X75,SERIE_190X107,MYSQL_DB,ACCESS_DB,SERIE_AP_185X216,
            DbMdbFp_Offer,FOLDER_PRINT_QUICK_SETTINGS,Range,Page_Form,_OneOfferStyleIn,_OneOfferStyleOut,NEW_STYLE_COVER,SERIE_190x75,SERIE_190x105

        }
        public enum FileName
        { MYSQL_DB }

        /// <summary>
        /// Each STYLES path is RootPath + \STYLES\ + the enum name, e.g. RootPath C:\App gives
        /// C:\App\STYLES\LOGO. The value is fixed when the statics initialize, so a later change to
        /// Utility.RootPath does not move these folders.
        /// </summary>
        public static string _PATH_FOLDER_LOGO = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.LOGO.ToString();
        public static string _PATH_FOLDER_FLAG = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.FLAG.ToString();
        public static string _PATH_FOLDER_SEZIONI = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.SEZIONI.ToString();
        public static string _PATH_FOLDER_TESTI = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.TESTI.ToString();
        /// <summary>
        /// Also reassigned by getIconaCaratteristicaTecnica in web mode, which changes where
        /// RestoreDefaultForlder then restores CARATTERISTICHE_TECNICHE.
        /// </summary>
        public static string _PATH_FOLDER_CARATTERISTICHE_TECNICHE = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.CARATTERISTICHE_TECNICHE.ToString();
        /// <summary>
        /// This path is also reassigned by getIconaCaratteristicaTecnicaMivemex when
        /// IsWebApplication is true.
        /// </summary>
        public static string _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.CARATTERISTICHE_TECNICHE_MIVEMEX.ToString();
        public static string _PATH_FOLDER_COMPANY = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.COMPANY.ToString();
        public static string _PATH_FOLDER_COVER = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.COVER.ToString();
        public static string _PATH_FOLDER_PAGE = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.PAGE.ToString();
        public static string _PATH_FOLDER_SERIE_190x75 = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.SERIE_190X75.ToString();
        /// <summary>
        /// Built from the SERIE_190X107 enum name, so the folder on disk is STYLES\SERIE_190X107
        /// even though the field name ends in 105.
        /// </summary>
        public static string _PATH_FOLDER_SERIE_190x105 = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.SERIE_190X107.ToString();
        /// <summary>
        /// The two database folders sit directly under RootPath, not under STYLES, e.g.
        /// C:\App\MYSQL_DB.
        /// </summary>
        public static string _PATH_FOLDER_MYSQL_DB = Utility.RootPath + "\\" + RestoreRisorseEsterne.ForlderName.MYSQL_DB.ToString();
        public static string _PATH_FOLDER_ACCESS_DB = Utility.RootPath + "\\" + RestoreRisorseEsterne.ForlderName.ACCESS_DB.ToString();
        /// <summary>
        /// These names are read once from the string resources during static initialization, so
        /// setting Resources.Culture later does not change them.
        /// </summary>
        public static string _FILE_NAME_INIT_DB_INSERT_TXT = BRISATO.Properties.Resources.FILE_NAME_INIT_DB_INSERT_TXT;
        public static string _FILE_NAME_FP_OFFER_DB_ACCDB = BRISATO.Properties.Resources.FILE_NAME_FP_OFFER_DB_ACCDB;
        public static string _PATH_FOLDER_SERIE_AP_185X216 = Utility.RootPath + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.SERIE_AP_185X216.ToString();
        public static  string _FILE_NAME_TESTI_PREDEFINITI_TXT = BRISATO.Properties.Resources._FILE_NAME_TESTI_PREDEFINITI_TXT;
        public static  string _FILE_NAME_TESTI_PREDEFINITI_XML = BRISATO.Properties.Resources._FILE_NAME_TESTI_PREDEFINITI_XML;

        /// <summary>
        /// Restores one folder from its embedded archive. Members without a case, such as
        /// DbMdbFp_Offer, Range or NEW_STYLE_COVER, fall through the switch and nothing happens.
        /// </summary>
        public static void RestoreDefaultForlder(ForlderName fn)
        {
            try
            {
                // CARATTERISTICHE_TECNICHE_MIVEMEX has no case here, so passing it does nothing.
                switch(fn)
                {
                    // fn.ToString() serves both as the scratch folder name and, upper-cased, as
                    // the resource name, so the enum name and the resource key must match.
                    case ForlderName.LOGO:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_LOGO);
                        break;
                    case ForlderName.FLAG:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_FLAG);
                        break;
                    case ForlderName.SEZIONI:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_SEZIONI);
                        break;
                    case ForlderName.TESTI:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_TESTI);
                        break;
                    case ForlderName.CARATTERISTICHE_TECNICHE:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_CARATTERISTICHE_TECNICHE);
                        break;
                    case ForlderName.COMPANY:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_COMPANY);
                        break;
                    case ForlderName.COVER:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_COVER);
                        break;
                    case ForlderName.PAGE:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_PAGE);
                        break;
                    case ForlderName.SERIE_190X75:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_SERIE_190x75);
                        break;
                    case ForlderName.SERIE_190X107:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_SERIE_190x105);
                        break;
                    case ForlderName.MYSQL_DB:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_MYSQL_DB);
                        break;
                    case ForlderName.ACCESS_DB:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_ACCESS_DB);
                        break;
                    case ForlderName.SERIE_AP_185X216:
                        restoreFolder(fn.ToString(), RestoreRisorseEsterne._PATH_FOLDER_SERIE_AP_185X216);
                        break;
                }
                
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Restores one archive into pathFolder, overwriting same-named files but leaving any extra
        /// files already there. The steps run in order: empty the scratch folder, write the zip,
        /// unpack it beside itself, copy, delete the scratch folder. If the resource is missing,
        /// both extract helpers return false and nothing is copied, but pathFolder is still
        /// created, so the result is an empty folder and no error.
        /// </summary>
        private static void restoreFolder(string folderName, string pathFolder) 
        {
            try
            {
                string internetCache = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                // Where there is no Internet cache folder (Mono gives ""), the scratch folder would
                // land in the current folder and the delete below would empty it: use the temp folder.
                if (internetCache.Equals("")) internetCache = Path.GetTempPath();
                // Example: folderName LOGO with cache C:\Cache gives C:\Cache\LOGO and an archive
                // path C:\Cache\LOGO\LOGO.zip.
                string directory2Create = Path.Combine(internetCache, folderName.ToUpper());
                // Creating before deleting keeps Directory.Delete from throwing on a missing
                // folder. The delete clears leftovers from an earlier run that stopped part way,
                // which would otherwise be copied into the destination.
                if (!Directory.Exists(directory2Create)) { Directory.CreateDirectory(directory2Create); }
                Directory.Delete(directory2Create, true);
                Directory.CreateDirectory(directory2Create);
                ExtractEmbeddedResource(folderName.ToUpper(), Path.Combine(directory2Create, folderName.ToUpper() + ".zip"));
                // The archive is unpacked into the same folder that holds it, which is why the
                // copy loops below skip the name FOLDERNAME.zip.
                ExtractZipFileIntoFolder(Path.Combine(directory2Create, folderName.ToUpper() + ".zip"), directory2Create);                

                if (!Directory.Exists(pathFolder)) { Directory.CreateDirectory(pathFolder); }

                string[] files;
                files = Directory.GetFiles(directory2Create, "*.*");
                // Top-level files are copied with overwrite on, so a restore replaces edited files
                // of the same name.
                foreach (string file in files)
                {
                    if (!Path.GetFileName(file).Equals(folderName.ToUpper() + ".zip"))
                        File.Copy(file, Path.Combine(pathFolder, Path.GetFileName(file)), true);
                }
                files = null;

                string[] subDirs;
                subDirs = Directory.GetDirectories(directory2Create);
                // Copies one level of subfolders: files directly inside each extracted subfolder
                // go to a subfolder of the same name under pathFolder, but folders nested deeper
                // are not copied.
                foreach (string subDir in subDirs)
                {
                    string newDir = Path.Combine(pathFolder, getLastDirName(subDir));
                    if (!Directory.Exists(newDir)) { Directory.CreateDirectory(newDir); }

                    string[] subDirFiles;
                    subDirFiles = Directory.GetFiles(subDir, "*.*");
                    foreach (string file in subDirFiles)
                    {
                        if (!Path.GetFileName(file).Equals(folderName.ToUpper() + ".zip"))
                            File.Copy(file, Path.Combine(newDir, Path.GetFileName(file)), true);
                    }
                    subDirFiles = null;
                }
                subDirs = null;
                // Removes the scratch folder and its zip; if an exception skipped this step, the
                // next run clears the folder at its start.
                Directory.Delete(directory2Create, true);                
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Returns the text after the last directory separator, e.g. C:\Cache\LOGO\icons gives
        /// icons.
        /// </summary>
        private static string getLastDirName(string dir)
        {
            string[] arrTmp = dir.Split(Path.DirectorySeparatorChar);
            return arrTmp[arrTmp.Length - 1];

        }        

        /// <summary>
        /// Writes the named byte-array resource to pathFile and returns true, or false when
        /// anything throws; restoreFolder ignores the result. No culture is passed, so the lookup
        /// uses the current UI culture rather than Resources.Culture.
        /// </summary>
        private static bool ExtractEmbeddedResource(string ResourceName,string pathFile)
        {
            bool ret = true;
            try
            {                
                // Casting a null lookup result yields null rather than throwing, so a missing
                // resource surfaces as an exception in WriteAllBytes and gives false.
                byte[] bytTemp = (byte[])BRISATO.Properties.Resources.ResourceManager.GetObject(ResourceName);
                File.WriteAllBytes(pathFile, bytTemp);
                ret = true;
            }
            catch (Exception ex) { ret = false; }
            return ret;
        }

        /// <summary>
        /// Returns true only when FastZip finishes without throwing, so a missing or unreadable
        /// archive gives false; restoreFolder does not check the result.
        /// </summary>
        private static bool ExtractZipFileIntoFolder(string pathZipFile, string DestinationFolder)
        {
            bool ret = false;
            try
            {                
                FastZip fz = new FastZip();
                fz.ExtractZip(pathZipFile, DestinationFolder, "");                
                fz = null;
                ret = true;
            }
            catch (Exception ex) { }
            return ret;
        }


        /// <summary>
        /// Returns the icon for a Mivemex feature, or null when the file is missing or loading
        /// fails. Image.FromFile keeps the file locked until the image is disposed.
        /// </summary>
        public static Image getIconaCaratteristicaTecnicaMivemex(CARATTERISTICHE_TECNICHE_MIVEMEX ctv)
        {
            Image img = null;
            try
            {
                // In web mode the shared path field is rebuilt on every call from the full form of
                // RootPath, so a relative root is resolved against the current directory; e.g.
                // RootPath C:\site\bin gives C:\site\bin\STYLES\CARATTERISTICHE_TECNICHE_MIVEMEX.
                if (Utility.IsWebApplication)
                {                  
                    DirectoryInfo dirToProcess = new DirectoryInfo(Utility.RootPath);
                    _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX = dirToProcess.FullName + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.CARATTERISTICHE_TECNICHE_MIVEMEX.ToString();
                }                

                string pathImg;
                pathImg = "";

                // UG, RP and TL all load noImage.png; members from ACCIAIO onward have no case and
                // return null.
                switch (ctv)
                {
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.TT:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\heat-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.UG:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\noImage.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.APR:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\sound-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.RWL:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\wind-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.APE:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\air-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.WT:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\water-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.BUR:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\thief-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.RP:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\noImage.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.TL:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\noImage.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.MS:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\mech-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.OF:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\str-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.IR:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\fall-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    case CARATTERISTICHE_TECNICHE_MIVEMEX.RROC:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE_MIVEMEX + "\\open-res-icon.png";
                        if (File.Exists(pathImg))
                            img = Image.FromFile(pathImg);
                        break;
                    
                }
            }
            catch (Exception ex) { }
            return img;
        
        
        }

        /// <summary>
        /// Returns the icon for a feature in the given colour, or null when the file is missing,
        /// the path cannot be built or loading fails.
        /// </summary>
        public static Image getIconaCaratteristicaTecnica(CARATTERISTICHE_TECNICHE ct, COLORE_CT colr)
        {
            Image img = null;
            try
            {
                // Unlike the Mivemex lookup, web mode goes two folders above RootPath:
                // C:\site\bin\Debug gives C:\site\STYLES\CARATTERISTICHE_TECNICHE. With a root
                // less than two levels deep Parent is null, the exception is caught and null is
                // returned.
                if (Utility.IsWebApplication)
                {                    
                    DirectoryInfo dirToProcess = new DirectoryInfo(Utility.RootPath);
                    _PATH_FOLDER_CARATTERISTICHE_TECNICHE = dirToProcess.Parent.Parent.FullName + "\\STYLES\\" + RestoreRisorseEsterne.ForlderName.CARATTERISTICHE_TECNICHE.ToString();
                }
                

                string pathImg;
                pathImg = "";
                // Icons sit in one subfolder per colour, named by the upper-cased COLORE_CT
                // member, e.g. MATERIALI with VERDE reads
                // CARATTERISTICHE_TECNICHE\VERDE\Materiali.png.
                switch (ct)
                {
                    case CARATTERISTICHE_TECNICHE.MATERIALI:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE + "\\" + colr.ToString().ToUpper() + "\\Materiali.png";
                        if (File.Exists(pathImg))
                        {
                            img = Image.FromFile(pathImg);
                        }
                        break;
                    case CARATTERISTICHE_TECNICHE.ESTETICA:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE + "\\" + colr.ToString().ToUpper() + "\\Estetica.png";
                        if (File.Exists(pathImg))
                        {
                            img = Image.FromFile(pathImg);

                        }
                        break;
                    case CARATTERISTICHE_TECNICHE.NORMATIVE:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE + "\\" + colr.ToString().ToUpper() + "\\Normative.png";                        
                        if (File.Exists(pathImg))
                        {
                            img = Image.FromFile(pathImg);
                        }
                        break;
                    case CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE + "\\" + colr.ToString().ToUpper() + "\\TaglioTermico.png";
                        if (File.Exists(pathImg))
                        {
                            img = Image.FromFile(pathImg);
                        }
                        break;
                    case CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE + "\\" + colr.ToString().ToUpper() + "\\IsolamentoAcustico.png";
                        if (File.Exists(pathImg))
                        {
                            img = Image.FromFile(pathImg);
                        }
                        break;
                    case CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE + "\\" + colr.ToString().ToUpper() + "\\Permeabilit…All'Aria.png";
                        if (File.Exists(pathImg))
                        {
                            img = Image.FromFile(pathImg);
                        }
                        break;
                    case CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE + "\\" + colr.ToString().ToUpper() + "\\ResistenzaAlVento.png";
                        if (File.Exists(pathImg))
                        {
                            img = Image.FromFile(pathImg);
                        }
                        break;
                    case CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE + "\\" + colr.ToString().ToUpper() + "\\TenutaAll'Acqua.png";
                        if (File.Exists(pathImg))
                        {
                            img = Image.FromFile(pathImg);
                        }
                        break;
                    case CARATTERISTICHE_TECNICHE.SICUREZZA:
                        pathImg = _PATH_FOLDER_CARATTERISTICHE_TECNICHE + "\\" + colr.ToString().ToUpper() + "\\Sicurezza.png";
                        if (File.Exists(pathImg))
                        {
                            img = Image.FromFile(pathImg);
                        }
                        break;                
                }
            }
            catch (Exception ex) { }
            // Image.FromFile keeps the file locked until the image is disposed, so the caller
            // should dispose the result.
            return img;
        }

        /// <summary>
        /// Each of the nine members has a case in getIconaCaratteristicaTecnica.
        /// </summary>
        public enum CARATTERISTICHE_TECNICHE
        {
            MATERIALI,
            ESTETICA, NORMATIVE, ISOLAMENTO_TERMICO,
            ISOLAMENTO_ACUSTICO, PERMEABILITA_ARIA,
            RESISTENZA_VENTO, TENUTA_ACQUA, SICUREZZA
        }

        /// <summary>
        /// Only the first thirteen members, TT through RROC, have an icon case in
        /// getIconaCaratteristicaTecnicaMivemex.
        /// </summary>
        public enum CARATTERISTICHE_TECNICHE_MIVEMEX
        {
            TT, UG, APR, RWL, APE,
            WT, BUR, RP, TL, MS, OF, IR, RROC,
            ACCIAIO, ALLUMINIO, IP65, PC, PED, PCTO, PEMRESSURE, CH9100_XX_N, CH9100_XX_N_BLATT, CH9120_MIL_DPT, BX09_M1, W_VOIL, W_CO
        }

        /// <summary>
        /// Member names are the colour subfolder names under CARATTERISTICHE_TECNICHE; ToUpper in
        /// the lookup leaves these all-caps names unchanged.
        /// </summary>
        public enum COLORE_CT
        {
            ARANCIO, AZZURRO, GRIGIO, NERO, VERDE, VIOLA, MIVEMEX, PERSONAL, GIALLO, JALLENIX
        }
        
    }
}
