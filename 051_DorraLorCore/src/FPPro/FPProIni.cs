/*
 * Exposes the settings of one INI file as typed properties on a single shared object. The Instance
 * getter picks the file once. It uses the copy under the user's application-data folder when that
 * file exists, otherwise the bare file name, and caches the result for every later call. The
 * Print, System, General and MySql accessors return that same object typed as a section interface,
 * which is how the explicitly implemented members are reached. Properties turn INI text into
 * strings, YES/NO booleans, invariant-culture numbers or enums through the inherited GetString,
 * SetString, GetInt and SetInt calls. Several MAC list settings fall back to their cutting-list
 * counterparts while their own key is empty.
 */
using DorraLor.Core.IO;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;
namespace DorraLor.Core.FPPro
{
  /// <summary>
  /// One class implements all four section interfaces so the static accessors can hand out one
  /// cached object under each interface type. The interface members are implemented explicitly and
  /// cannot be called on an FPProIni reference. The remaining settings are ordinary public
  /// properties.
  /// </summary>
  public class FPProIni : Ini,IFPProIniSystemSection, IFPProIniGeneralSection, IFPProIniPrintSection, IFPProIniMySqlSection
	{
	
		/// <summary>
		/// Used twice: as the last segment of the per-user path probed in Instance, and as the
		/// relative name passed to the base constructor when that per-user file does not exist.
		/// </summary>
		public const string FileName = "FP_PRO.INI";
		
        /// <summary>
        /// These are the only two tokens ConvertFromBool writes. ConvertToBool treats exactly YES
        /// as true, compared case-sensitively.
        /// </summary>
        private const string NO = "NO";
        private const string YES = "YES";

		/// <summary>
		/// Section names shared by most properties. The PRINT and MYSQL sections are written as
		/// literals where they are used.
		/// </summary>
		private const string GENERAL_SECT = "GENERAL";
        private const string SYSTEM_SECT = "SYSTEM";
		
		#region [PathsSection]
        /// <summary>
        /// Filled on the first read of Instance and never cleared. The choice of file is therefore
        /// made once per process, and a per-user file created later is not picked up.
        /// </summary>
        private static FPProIni _instance;
        public static FPProIni Instance
        {
            get
            {
                if (_instance == null)
                {
                    // La prima volta che viene chiamato cerco se esiste il file nel path di configurazione e lo uso
                    string _iniPath = global::System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format(@"DorraLor{0}FP_PRO{0}" + FileName, global::System.IO.Path.DirectorySeparatorChar));

                    if (File.Exists(_iniPath))
                    {
                        _instance = new FPProIni(_iniPath);
                    }
                    else
                    {
                        // Only the bare name is passed here, so where the file is actually looked
                        // up is left to the base Ini class.
                        _instance = new FPProIni(FileName);
                    }
                }
                return _instance;
            }
        }
        /// <summary>
        /// Each of these accessors returns the same cached object. Reading Print before any other
        /// member still runs the file choice in Instance.
        /// </summary>
        public static IFPProIniPrintSection Print
        {
            get
            {
                return Instance;
            }
        }
        /// <summary>
        /// This static property is named System, so inside the class the bare identifier System
        /// refers to it and not to the namespace. That is why framework types in this class are
        /// written with the global::System prefix.
        /// </summary>
        public static IFPProIniSystemSection System
        {
            get
            {
                return Instance;
            }
        }
        public static IFPProIniGeneralSection General
        {
            get
            {
                return Instance;
            }
        }
        public static IFPProIniMySqlSection MySql
        {
            get
            {
                return Instance;
            }
        }
        /// <summary>
        /// Private, so Instance is the only place an object is created. The path is handed
        /// unchanged to the Ini base.
        /// </summary>
        private FPProIni(string SourceFileName) : base(SourceFileName)
        { }
        /// <summary>
        /// Returns raw text defaulting to NO, not a bool. Its key lives in a PRINT section separate
        /// from GENERAL and SYSTEM.
        /// </summary>
        string IFPProIniPrintSection.AutoPrint
        {
            get { return GetString("PRINT", "AUTO_START", NO); }
            set { SetString("PRINT", "AUTO_START", value); }
        }
		#region [PathsSection]

		/// <summary>
		/// The SYSTEM path properties that follow pass text straight through in both directions.
		/// They use no default argument, no trimming and no check that the folder exists.
		/// </summary>
		string IFPProIniSystemSection.StartPath { 
			get { return GetString(SYSTEM_SECT, "START_PATH"); }
            set { SetString(SYSTEM_SECT, "START_PATH", value); }
		}
		string IFPProIniSystemSection.ExportPath { 
			get { return GetString(SYSTEM_SECT, "EXPORT_PATH"); }
            set { SetString(SYSTEM_SECT, "EXPORT_PATH", value); }
		}
		string IFPProIniSystemSection.JobPath { 
			get { return GetString(SYSTEM_SECT, "JOB_PATH"); }
            set { SetString(SYSTEM_SECT, "JOB_PATH", value); }
		}
		string IFPProIniSystemSection.JobPathArchive {
            get { return GetString(SYSTEM_SECT, "JOB_ARCHIVE_PATH"); }
            set { SetString(SYSTEM_SECT, "JOB_ARCHIVE_PATH", value); }
		}
		string IFPProIniSystemSection.MdbPath { 
			get { return GetString(SYSTEM_SECT, "MDB_PATH"); }
            set { SetString(SYSTEM_SECT, "MDB_PATH", value); }
		}
		/// <summary>
		/// Unlike the path keys, this one goes through GetInt and SetInt, so the stored value is
		/// numeric even though the key name mentions a connection string.
		/// </summary>
		int IFPProIniSystemSection.DbType { 
			get { return GetInt(SYSTEM_SECT, "CONN_STR_FP_PRO"); }
            set { SetInt(SYSTEM_SECT, "CONN_STR_FP_PRO", value); }
		}
		string IFPProIniSystemSection.TmpPath { 
			get { return GetString(SYSTEM_SECT, "TMP_PATH"); }
            set { SetString(SYSTEM_SECT, "TMP_PATH", value); }
		}
		string IFPProIniSystemSection.LogPath { 
			get { return GetString(SYSTEM_SECT, "LOG_PATH"); }
            set { SetString(SYSTEM_SECT, "LOG_PATH", value); }
		}
		string IFPProIniSystemSection.SQLPath { 
			get { return GetString(SYSTEM_SECT, "SQL_PATH"); }
            set { SetString(SYSTEM_SECT, "SQL_PATH", value); }
		}
		string IFPProIniSystemSection.PRMPath { 
			get { return GetString(SYSTEM_SECT, "PRM_PATH"); }
            set { SetString(SYSTEM_SECT, "PRM_PATH", value); }
		}
		string IFPProIniSystemSection.LDTPath { 
			get { return GetString(SYSTEM_SECT, "LDT_PATH"); }
            set { SetString(SYSTEM_SECT, "LDT_PATH", value); }
		}
		/// <summary>
		/// Same key name as the bool JobShowOrientedProfiles further down. This one reads SYSTEM
		/// and returns raw text, while the bool reads GENERAL, so the two values are independent.
		/// </summary>
		string IFPProIniSystemSection.JobShowOrientedProfiles { 
			get { return GetString(SYSTEM_SECT, "JOB_SHOW_ORIENTED_PROFILES"); }
            set { SetString(SYSTEM_SECT, "JOB_SHOW_ORIENTED_PROFILES", value); }
		}
		string IFPProIniSystemSection.DocCePath { 
			get { return GetString(SYSTEM_SECT, "DOCCE_PATH"); }
            set { SetString(SYSTEM_SECT, "DOCCE_PATH", value); }
		}
		/// <summary>
		/// Raw text with NO as the default. It is not passed through ConvertToBool, so callers get
		/// whatever spelling the file holds.
		/// </summary>
		string IFPProIniSystemSection.TerminalServer { 
			get { return GetString(SYSTEM_SECT, "TERMINAL_SERVICES", NO); }
            set { SetString(SYSTEM_SECT, "TERMINAL_SERVICES", value); }
		}
		string IFPProIniSystemSection.AttachedPath { 
			get { return GetString(SYSTEM_SECT, "ATTACHED_PATH"); }
            set { SetString(SYSTEM_SECT, "ATTACHED_PATH", value); }
		}
		string IFPProIniSystemSection.PresentMachine { 
			get { return GetString(SYSTEM_SECT, "PRESENT_MACHINE"); }
            set { SetString(SYSTEM_SECT, "PRESENT_MACHINE", value); }
		}
		string IFPProIniSystemSection.StrPath { 
			get { return GetString(SYSTEM_SECT, "STR_PATH"); }
            set { SetString(SYSTEM_SECT, "STR_PATH", value); }
		}
		string IFPProIniSystemSection.IRDPath { 
			get { return GetString(SYSTEM_SECT, "IRD_PATH"); }
            set { SetString(SYSTEM_SECT, "IRD_PATH", value); }
		}
		/// <summary>
		/// How many recent and most used structures/blocks the load-save window lists; a missing
		/// key reads as 0, which the caller replaces with its own default.
		/// </summary>
		int IFPProIniSystemSection.Recent_MaxNumElements { 
			get { return GetInt(SYSTEM_SECT, "RECENT_MAXNUMELEMENTS"); }
            set { SetInt(SYSTEM_SECT, "RECENT_MAXNUMELEMENTS", value); }
		}
		/// <summary>
		/// Read and written through GetInt and SetInt, like Recent_MaxNumElements above.
		/// </summary>
		int IFPProIniSystemSection.MostUsed_MaxNumElements { 
			get { return GetInt(SYSTEM_SECT, "MOSTUSED_MAXNUMELEMENTS"); }
            set { SetInt(SYSTEM_SECT, "MOSTUSED_MAXNUMELEMENTS", value); }
		}
		/// <summary>
		/// Separate remembered load/save paths for BLK and STR, stored as plain text with no
		/// default.
		/// </summary>
		string IFPProIniSystemSection.LastUsedBLKLoadSavePath { 
			get { return GetString(SYSTEM_SECT, "LASTUSED_BLK_LOADSAVE_PATH"); }
            set { SetString(SYSTEM_SECT, "LASTUSED_BLK_LOADSAVE_PATH", value); }
		}
		string IFPProIniSystemSection.LastUsedSTRLoadSavePath { 
			get { return GetString(SYSTEM_SECT, "LASTUSED_STR_LOADSAVE_PATH"); }
            set { SetString(SYSTEM_SECT, "LASTUSED_STR_LOADSAVE_PATH", value); }
		}
		#endregion

		/// <summary>
		/// The GENERAL string flags below are stored and returned as raw text. They do not go
		/// through ConvertToBool, so YES, yes or True all come back unchanged.
		/// </summary>
		string IFPProIniGeneralSection.ShowOptQt {
			get { return GetString(FPProIni.GENERAL_SECT, "OPT_SHOW_QT"); }
            set { SetString(FPProIni.GENERAL_SECT, "OPT_SHOW_QT", value); }
		}

		string IFPProIniGeneralSection.ShowLstQt {
			get { return GetString(FPProIni.GENERAL_SECT, "LST_SHOW_QT"); }
            set { SetString(FPProIni.GENERAL_SECT, "LST_SHOW_QT", value); }
		}
		
		string IFPProIniGeneralSection.ShowFitIgnoreItem {
			get { return GetString(FPProIni.GENERAL_SECT, "FIT_IGNORE_ITEM"); }
            set { SetString(FPProIni.GENERAL_SECT, "FIT_IGNORE_ITEM", value); }
		}
		
		string IFPProIniGeneralSection.ShowBarCode {
			get { return GetString(FPProIni.GENERAL_SECT, "SHOW_BARCODE"); }
            set { SetString(FPProIni.GENERAL_SECT, "SHOW_BARCODE", value); }
		}
		
		/// <summary>
		/// A missing key reads as "4". NumberStyles.Integer allows surrounding whitespace and a
		/// leading sign, so " 6 " gives 6. Text such as "4.5" or "six", or a value beyond int
		/// range, makes Parse throw, and the catch returns 4.
		/// </summary>
		int IFPProIniGeneralSection.MaxSectPerPage {
			get {
				try {
					return int.Parse(GetString(GENERAL_SECT, "JOB_SHOW_MAXN_SECTIONS_PER_PAGE", "4"), global::System.Globalization.NumberStyles.Integer, global::System.Globalization.NumberFormatInfo.InvariantInfo);
				} catch {
					return 4;
				}
			}
            // D1 means at least one digit and no extra padding. So 12 is written as "12" and -3 as
            // "-3", which the getter parses back unchanged.
            set { SetString(FPProIni.GENERAL_SECT, "JOB_SHOW_MAXN_SECTIONS_PER_PAGE", value.ToString("D1", global::System.Globalization.NumberFormatInfo.InvariantInfo)); }
		}
		
		/// <summary>
		/// A missing key reads as "0.0". A leading sign and a decimal point are accepted; thousands
		/// separators or an exponent are not, so such text falls back to 0.
		/// </summary>
		double IFPProIniGeneralSection.GasketsCorrection {
			get {
				try {
					return double.Parse(GetString(GENERAL_SECT, "GASKETS_CORRECTION", "0.0"), global::System.Globalization.NumberStyles.AllowDecimalPoint | global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.NumberFormatInfo.InvariantInfo);
				} catch {
					return 0;
				}
			}
            // F6 writes six fixed decimals in invariant culture. So 0.5 is stored as "0.500000"
            // and 1.23456789 as "1.234568", and anything past the sixth decimal is lost on the
            // next read.
            set { SetString(GENERAL_SECT, "GASKETS_CORRECTION", value.ToString("F6", global::System.Globalization.NumberFormatInfo.InvariantInfo)); }
		}
		
		/// <summary>
		/// Parsed the same way as GasketsCorrection. "-1.25" reads as -1.25, while "1,25" fails
		/// under the invariant decimal point and the catch yields 0. Any exception from Parse, not
		/// only a format error, lands in that catch.
		/// </summary>
		double IFPProIniGeneralSection.LinearFittingsCorrection {
			get {
				try {
					return double.Parse(GetString(GENERAL_SECT, "LINEAR_FITTINGS_CORRECTION", "0.0"), global::System.Globalization.NumberStyles.AllowDecimalPoint | global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.NumberFormatInfo.InvariantInfo);
				} catch {
					return 0;
				}
			}
            // Written with six fixed decimals, so -1.25 becomes "-1.250000". The leading-sign and
            // decimal-point styles accept that text on the next read.
            set { SetString(GENERAL_SECT, "LINEAR_FITTINGS_CORRECTION", value.ToString("F6", global::System.Globalization.NumberFormatInfo.InvariantInfo)); }
		}
		
		/// <summary>
		/// Raw text defaulting to NO; it is not converted to bool here.
		/// </summary>
		string IFPProIniGeneralSection.OnlyNumDigits {
			get { return GetString(GENERAL_SECT, "ID_ONLY_NUM_DIGITS", NO); }
            set { SetString(GENERAL_SECT, "ID_ONLY_NUM_DIGITS", value); }
		}
		
		/// <summary>
		/// Empty text is the explicit default for both this property and Default_installer.
		/// </summary>
		string IFPProIniGeneralSection.Default_manteiner {
			get { return GetString(GENERAL_SECT, "DEFAULT_MANTEINER", ""); }
            set { SetString(GENERAL_SECT, "DEFAULT_MANTEINER", value); }
		}

		string IFPProIniGeneralSection.Default_installer { 
			get { return GetString(GENERAL_SECT, "DEFAULT_INSTALLER", ""); }
            set { SetString(GENERAL_SECT, "DEFAULT_INSTALLER", value); }
		}

		/// <summary>
		/// The default is the text "False", a different spelling from the YES/NO tokens the bool
		/// properties use. Because the value is returned raw, whatever the file holds reaches the
		/// caller.
		/// </summary>
		string IFPProIniGeneralSection.Default_Iden { 
			get { return GetString(GENERAL_SECT, "DEFAULT_IDEN", "False"); }
            set { SetString(GENERAL_SECT, "DEFAULT_IDEN", value); }
		}

		/// <summary>
		/// Defaults to the text ITA when the key is absent. The value is stored and returned
		/// without validation.
		/// </summary>
		string IFPProIniGeneralSection.MobileCe_Lang { 
			get { return GetString(GENERAL_SECT, "MOBILECE_LANG", "ITA"); }
            set { SetString(GENERAL_SECT, "MOBILECE_LANG", value); }
        }

        #endregion

        #region [GeneralSection]
  
        /// <summary>
        /// Exact ordinal match. "YES" is true, while "yes", "Yes", "TRUE", "1", an empty string or
        /// null all give false. A null cannot throw here, because string equality handles it.
        /// </summary>
        private bool ConvertToBool(string value)
        {
            if (value == YES)
            {
                return true;
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// Always writes one of the two tokens, so a bool saved through a property reads back as
        /// the same bool.
        /// </summary>
        private string ConvertFromBool(bool value)
        {
            if (value == true)
            {
                return YES;
            }
            else
            {
                return NO;
            }
        }

        /// <summary>
        /// Pattern of the bool properties in GENERAL: each reads one key through ConvertToBool and
        /// writes it through ConvertFromBool. A key that is absent, empty or holds anything but YES
        /// reads as false until it is set.
        /// </summary>
        public bool LstItemsCompressed
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_ITEMS_LIST_COMP"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_ITEMS_LIST_COMP", ConvertFromBool(value));
            }
        }

        public bool AutoFrontRear
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "AUTO_FRONT_REAR"));
            }
            set
            {
                SetString(GENERAL_SECT, "AUTO_FRONT_REAR", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// ShowSections1 uses key JOB_SHOW_SECTIONS and ShowSections2 uses JOB_SHOW_SECTIONS2, so
        /// they are separate settings.
        /// </summary>
        public bool ShowSections1
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_SECTIONS"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_SECTIONS", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Reads GENERAL, unlike the string member of the same name in the SYSTEM interface.
        /// Writing one does not change the other.
        /// </summary>
        public bool JobShowOrientedProfiles {
            get {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_ORIENTED_PROFILES"));
            }
            set {
                SetString(GENERAL_SECT, "JOB_SHOW_ORIENTED_PROFILES", ConvertFromBool(value));
            }
        }
  
        public bool ShowSections2
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_SECTIONS2"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_SECTIONS2", ConvertFromBool(value));
            }
        }

        public bool ShowWeight
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "CALC_WEIGHT"));
            }
            set
            {
                SetString(GENERAL_SECT, "CALC_WEIGHT", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Raw language text; no default is passed.
        /// </summary>
        public string LanguageSetup
        {
            get
            {
                return GetString(GENERAL_SECT, "FP_PRO_LANG");
            }
            set
            {
                SetString(GENERAL_SECT, "FP_PRO_LANG", value);
            }
        }

        /// <summary>
        /// Read-only here. With no setter, this class can read the unit but never write it.
        /// </summary>
        public string MeasurementUnit
        {
            get
            {
                return GetString(GENERAL_SECT, "MEASUREMENT_UNIT");
            }
        }

        public bool ManufacturingList
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MANUFACTURING_LIST"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MANUFACTURING_LIST", ConvertFromBool(value));
            }
        }

        public bool ShowUnoptCuttingLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_CAN_LIST"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_CAN_LIST", ConvertFromBool(value));
            }
        }

        public bool ShowOptCuttingLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_OPT_CAN_LIST"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_OPT_CAN_LIST", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Raw text with no default; the sort mode is not parsed into an enum, unlike the
        /// cutting-list settings.
        /// </summary>
        public string OptSortMode
        {
            get
            {
                return GetString(GENERAL_SECT, "OPT_SORTING_MODE");
            }
            set
            {
                SetString(GENERAL_SECT, "OPT_SORTING_MODE", value);
            }
        }

        public bool FitByClass
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "CLASSIFY_FITTINGS"));
            }
            set
            {
                SetString(GENERAL_SECT, "CLASSIFY_FITTINGS", ConvertFromBool(value));
            }
        }

        public bool PanelsLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_PANELS_LIST"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_PANELS_LIST", ConvertFromBool(value));
            }
        }

        public bool GlassesLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_GLASSES_LIST"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_GLASSES_LIST", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Shares key JOB_SHOW_MPI_PANELS with PrintJobMPIPanels, so setting either property
        /// changes what both read.
        /// </summary>
        public bool ItemPanelsLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MPI_PANELS"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MPI_PANELS", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Shares key JOB_SHOW_MPI_GLASSES with PrintJobMPIGlasses; the two properties read and
        /// write one stored flag.
        /// </summary>
        public bool ItemGlassesLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MPI_GLASSES"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MPI_GLASSES", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Shares key JOB_SHOW_MPI_PROFILES with PrintJobMPIProfiles; the two properties read and
        /// write one stored flag.
        /// </summary>
        public bool ItemProfilesLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MPI_PROFILES"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MPI_PROFILES", ConvertFromBool(value));
            }
        }

        public bool DistintaCompostiLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_OPT_ASSEMBLY"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_OPT_ASSEMBLY", ConvertFromBool(value));
            }
        }

        public bool CheckListInstallazione
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_CHECKLISTINSTALLAZIONE"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_CHECKLISTINSTALLAZIONE", ConvertFromBool(value));
            }
        }

        public bool ReportFinestreMisure
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_REPORTFINESTREMISURE"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_REPORTFINESTREMISURE", ConvertFromBool(value));
            }
        }

        public bool ReportDoghe
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_REPORTDOGHE"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_REPORTDOGHE", ConvertFromBool(value));
            }
        }

        public bool ReportFinestreMisurePagineSeparate
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_REPORTFINESTREMISURE_PAGINESEPARATE"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_REPORTFINESTREMISURE_PAGINESEPARATE", ConvertFromBool(value));
            }
        }

        public bool OptResLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_OPT_RESULT"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_OPT_RESULT", ConvertFromBool(value));
            }
        }

        public bool BarrotillosList
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_BARROTILLOS"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_BARROTILLOS", ConvertFromBool(value));
            }
        }

        public bool AssemblyList
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_LABELS"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_LABELS", ConvertFromBool(value));
            }
        }

        public bool FittingList
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_FITTINGS_LIST"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_FITTINGS_LIST", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Reads JOB_SHOW_NO_ARCS. The similarly named PrintJobMPINoArcProfiles uses
        /// JOB_SHOW_NO_ARCS_PROF, a different key.
        /// </summary>
        public bool ArcList
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_NO_ARCS"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_NO_ARCS", ConvertFromBool(value));
            }
        }

        public bool ShowMacLst
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "MAC_SHOW"));
            }
            set
            {
                SetString(GENERAL_SECT, "MAC_SHOW", ConvertFromBool(value));
            }
        }

        public bool ShowStyle
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_DRAWINGS"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_DRAWINGS", ConvertFromBool(value));
            }
        }

        public bool ShowLstItems
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_ITEMS_LIST"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_ITEMS_LIST", ConvertFromBool(value));
            }
        }

        #region "Parametri per esclusione lista ottimizzata"

        /// <summary>
        /// Key IGNORE_ITEM, which is distinct from FIT_IGNORE_ITEM behind the ShowFitIgnoreItem
        /// string property.
        /// </summary>
        public bool IgnoreItemFromPrinting
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "IGNORE_ITEM"));
            }
            set
            {
                SetString(GENERAL_SECT, "IGNORE_ITEM", ConvertFromBool(value));
            }
        }


        #endregion

        public bool ShowQuotaTroncatrice
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "SHW_QUOTA_TRONCATRICE"));
            }
            set
            {
                SetString(GENERAL_SECT, "SHW_QUOTA_TRONCATRICE", ConvertFromBool(value));
            }
        }

        public bool ManualMachine
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "MANUAL_MACHINE"));
            }
            set
            {
                SetString(GENERAL_SECT, "MANUAL_MACHINE", ConvertFromBool(value));
            }
        }


        //Parametri ottimizzazione taglio
        public bool PrintProfilesByClass
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "CLASSIFY_PROFILES"));
            }
            set
            {
                SetString(GENERAL_SECT, "CLASSIFY_PROFILES", ConvertFromBool(value));
            }
        }

        public bool PrintOptProfilesByClass {
            get {
                return ConvertToBool(GetString(GENERAL_SECT, "OPT_CLASSIFY_PROFILES"));
            }
            set {
                SetString(GENERAL_SECT, "OPT_CLASSIFY_PROFILES", ConvertFromBool(value));
            }
        }

        public bool PrintOptProfilesWeight {
            get {
                return ConvertToBool(GetString(GENERAL_SECT, "OPT_WEIGHT_SUMMARY"));
            }
            set {
                SetString(GENERAL_SECT, "OPT_WEIGHT_SUMMARY", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// A missing key yields "1". Int16.Parse here has no try/catch and uses the current
        /// culture, so text such as "abc" or "" throws FormatException out of the getter. An
        /// in-range number that no enum member defines is cast without a check and comes back as an
        /// undefined enum value.
        /// </summary>
        public CuttingListMode CuttingListMode
        {
            get
            {
                return (CuttingListMode)Int16.Parse(GetString(GENERAL_SECT, "CUTTING_LIST_MODE", "1"));
            }
            set
            {
                // Writes the underlying short value as decimal text. A member with value 2 is
                // saved as "2", which the getter parses back.
                SetString(GENERAL_SECT, "CUTTING_LIST_MODE", ((short)value).ToString());
            }
        }

        //Nuovo parametro per la stampa dei valori di quota troncatrice sulla lista di lavorazione per ogni pezzo
        public bool ShowMacLstForItems
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "MAC_SHOW_FOR_ITEMS"));
            }
            set
            {
                SetString(GENERAL_SECT, "MAC_SHOW_FOR_ITEMS", ConvertFromBool(value));
            }
        }

        public bool ShowQuoteEnabled
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "SHOW_QUOTE_ENABLED"));
            }
            set
            {
                SetString(GENERAL_SECT, "SHOW_QUOTE_ENABLED", ConvertFromBool(value));
            }
        }

        public bool ShowQuoteEnabledSchema
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "SHOW_QUOTES_IN_SCHEMA"));
            }
            set
            {
                SetString(GENERAL_SECT, "SHOW_QUOTES_IN_SCHEMA", ConvertFromBool(value));
            }
        }

        //Ottimizzatore
        public CuttingListMeasureReference CuttingListReference
        {
            get
            {
                // Same parse-and-cast as CuttingListMode, but "2" is the default for an absent
                // key.
                return (CuttingListMeasureReference)Int16.Parse(GetString(GENERAL_SECT, "CUTTING_LIST_REFERENCE", "2"));
            }
            set
            {
                SetString(GENERAL_SECT, "CUTTING_LIST_REFERENCE", ((short)value).ToString());
            }
        }

        public CuttingListSortLength CuttingListOrder
        {
            get
            {
                // Default "1". MacListOrder uses this value as its fallback while MAC_LIST_ORDER
                // is empty.
                return (CuttingListSortLength)Int16.Parse(GetString(GENERAL_SECT, "CUTTING_LIST_ORDER", "1"));
            }
            set
            {
                SetString(GENERAL_SECT, "CUTTING_LIST_ORDER", ((short)value).ToString());
            }
        }

        public CuttingListPiecesSorting CuttingListPiecesSorting
        {
            get
            {
                // Default "1". MacListPiecesSorting falls back to this value while its own key is
                // empty.
                return (CuttingListPiecesSorting)Int16.Parse(GetString(GENERAL_SECT, "CUTTING_LIST_PIECES_SORTING", "1"));
            }
            set
            {
                SetString(GENERAL_SECT, "CUTTING_LIST_PIECES_SORTING", ((short)value).ToString());
            }
        }

        //99R - Ordinamento pezzi ottimizzatore
        public MacListPiecesSorting MacListPiecesSorting
        {
            get
            {
                // No default is passed, so an empty result marks a MAC-specific setting that has
                // not been written.
                string res = GetString(GENERAL_SECT, "MAC_LIST_PIECES_SORTING");
                // Any non-empty text takes the parse branch. Text that is only whitespace reaches
                // Int16.Parse and throws.
                if (res.Length > 0)
                {
                    return (MacListPiecesSorting)Int16.Parse(res);
                }
                else
                {
                    // Converts through the shared numeric value. With MAC_LIST_PIECES_SORTING
                    // empty and CUTTING_LIST_PIECES_SORTING=3, the getter returns
                    // (MacListPiecesSorting)3. The MAC list follows the cutting list until its own
                    // key is set.
                    return (MacListPiecesSorting)this.CuttingListPiecesSorting;
                }
            }
            set
            {
                // Once this stores the MAC key, later changes to CuttingListPiecesSorting no
                // longer reach this getter.
                SetString(GENERAL_SECT, "MAC_LIST_PIECES_SORTING", ((short)value).ToString());
            }
        }

        //Parametri comunqa per la stampa del report ottimizzato
        public bool ShowQuotaTroncatriceMac
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "SHW_QUOTA_TRONCATRICE_MAC"));
            }
            set
            {
                SetString(GENERAL_SECT, "SHW_QUOTA_TRONCATRICE_MAC", ConvertFromBool(value));
            }
        }

        public bool PrintProfilesByClassMac
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "CLASSIFY_PROFILES_MAC"));
            }
            set
            {
                SetString(GENERAL_SECT, "CLASSIFY_PROFILES_MAC", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Same fallback scheme as MacListPiecesSorting, here against CuttingListMode. The cast
        /// matches members by numeric value, not by name.
        /// </summary>
        public MacListMode MacListMode
        {
            get
            {
                string res = GetString(GENERAL_SECT, "MAC_LIST_MODE");
                if (res.Length > 0)
                {
                    return (MacListMode)Int16.Parse(res);
                }
                else
                {
                    // Bad CUTTING_LIST_MODE text throws from here as well, since this fallback
                    // calls that getter.
                    return (MacListMode)this.CuttingListMode;
                }
            }
            set
            {
                SetString(GENERAL_SECT, "MAC_LIST_MODE", ((short)value).ToString());
            }
        }

        /// <summary>
        /// Falls back to CuttingListReference. With both keys absent, the result is
        /// (MacListMeasureReference)2, taken from that getter's default.
        /// </summary>
        public MacListMeasureReference MacListReference
        {
            get
            {
                string res = GetString(GENERAL_SECT, "MAC_LIST_REFERENCE");
                if (res.Length > 0)
                {
                    return (MacListMeasureReference)Int16.Parse(res);
                }
                else
                {
                    return (MacListMeasureReference)this.CuttingListReference;
                }
            }
            set
            {
                SetString(GENERAL_SECT, "MAC_LIST_REFERENCE", ((short)value).ToString());
            }
        }

        /// <summary>
        /// Falls back to CuttingListOrder. With both keys absent, the result is
        /// (MacListSortLength)1.
        /// </summary>
        public MacListSortLength MacListOrder
        {
            get
            {
                string res = GetString(GENERAL_SECT, "MAC_LIST_ORDER");
                if (res.Length > 0)
                {
                    return (MacListSortLength)Int16.Parse(res);
                }
                else
                {
                    return (MacListSortLength)this.CuttingListOrder;
                }
            }
            set
            {
                SetString(GENERAL_SECT, "MAC_LIST_ORDER", ((short)value).ToString());
            }
        }

        #region [99V - Reverting]

        public bool PrintJobMaterialPerItem
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MATERIALS_PER_ITEM"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MATERIALS_PER_ITEM", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Same key as ItemProfilesLst, so these are two names for one stored flag.
        /// </summary>
        public bool PrintJobMPIProfiles
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MPI_PROFILES"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MPI_PROFILES", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Key JOB_SHOW_NO_ARCS_PROF, independent of the JOB_SHOW_NO_ARCS key behind ArcList.
        /// </summary>
        public bool PrintJobMPINoArcProfiles
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_NO_ARCS_PROF"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_NO_ARCS_PROF", ConvertFromBool(value));
            }
        }


        /// <summary>
        /// Same key as ItemGlassesLst, so these are two names for one stored flag.
        /// </summary>
        public bool PrintJobMPIGlasses
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MPI_GLASSES"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MPI_GLASSES", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Same key as ItemPanelsLst, so these are two names for one stored flag.
        /// </summary>
        public bool PrintJobMPIPanels
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MPI_PANELS"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MPI_PANELS", ConvertFromBool(value));
            }
        }

        public bool PrintJobMPIFittings
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MPI_FITTINGS"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MPI_FITTINGS", ConvertFromBool(value));
            }
        }

        public bool PrintJobMPIMachinings
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "JOB_SHOW_MPI_MACHININGS"));
            }
            set
            {
                SetString(GENERAL_SECT, "JOB_SHOW_MPI_MACHININGS", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Raw text with no default and no conversion.
        /// </summary>
        public string PrintJobMPITipoResoconto {
            get {
                return GetString(GENERAL_SECT, "CONFIG_LST_REPORT_TYPE");
            }
            set {
                SetString(GENERAL_SECT, "CONFIG_LST_REPORT_TYPE", value);
            }
        }

        #endregion

        #region [Job]
        public bool PrintManufList_Ext
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "PRINTMANUFLIST_EXT"));
            }
            set
            {
                SetString(GENERAL_SECT, "PRINTMANUFLIST_EXT", ConvertFromBool(value));
            }
        }

        public bool PrintManufList_Lav
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "PRINTMANUFLIST_LAV"));
            }
            set
            {
                SetString(GENERAL_SECT, "PRINTMANUFLIST_LAV", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Parsed like MaxSectPerPage. An absent key reads "2", and unparsable or out-of-range text
        /// returns 2. The setter writes with D1, so 3 is stored as "3".
        /// </summary>
        int IFPProIniGeneralSection.TTNumCifre
        {
            get
            {
                try
                {
                    return global::System.Int32.Parse(GetString(GENERAL_SECT, "TT_NUMCIFRE", "2"), global::System.Globalization.NumberStyles.Integer, global::System.Globalization.NumberFormatInfo.InvariantInfo);
                }
                catch
                {
                    return 2;
                }
            }
            set
            {
                SetString(FPProIni.GENERAL_SECT, "TT_NUMCIFRE", value.ToString("D1", global::System.Globalization.NumberFormatInfo.InvariantInfo));
            }
        }

        public bool SinglePieceFlag
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "SINGLE_PIECE_FLAG"));
            }
            set
            {
                SetString(GENERAL_SECT, "SINGLE_PIECE_FLAG", ConvertFromBool(value));
            }
        }

        public bool IdWithoutPoint
        {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "ID_WITHOUT_POINT"));
            }
            set
            {
                SetString(GENERAL_SECT, "ID_WITHOUT_POINT", ConvertFromBool(value));
            }
        }

        /// <summary>
        /// Stored in SYSTEM, not GENERAL, despite sitting among the GENERAL properties. FitPicsPath
        /// below does the same. Both return raw text with no default.
        /// </summary>
        public string DxfPath {
            get {
                return GetString(SYSTEM_SECT, "DXF_PATH");
            }
            set {
                SetString(SYSTEM_SECT, "DXF_PATH", value);
            }
        }

        public string FitPicsPath {
            get
            {
                return GetString(SYSTEM_SECT, "FITPICS_PATH");
            }
            set
            {
                SetString(SYSTEM_SECT, "FITPICS_PATH", value);
            }
        }
      #endregion

        public bool EnablePolyline {
            get
            {
                return ConvertToBool(GetString(GENERAL_SECT, "ENABLE_POLYLINE"));
            }
            set
            {
                SetString(GENERAL_SECT, "ENABLE_POLYLINE", ConvertFromBool(value));
            }
        }

        #endregion

        #region [MySqlSection]
        /// <summary>
        /// The MySQL getters share one scheme. They read the key from the MYSQL section, and only
        /// when that returns exactly string.Empty do they read the matching key from SYSTEM. The
        /// setters write only to MYSQL.
        /// </summary>
        string IFPProIniMySqlSection.Db_Name {
            get
            {
                string str = string.Empty;
                str = GetString("MYSQL", "DB_NAME ");

                // Only an empty string triggers the SYSTEM lookup. A null result would not equal
                // string.Empty and would be returned as is.
                if (str == string.Empty)
                    str = GetString(SYSTEM_SECT, "DB_NAME ");

                return str;
            }
            set { SetString("MYSQL", "DB_NAME", value); }
        }
        /// <summary>
        /// Same MYSQL-then-SYSTEM lookup as Db_Name.
        /// </summary>
        string IFPProIniMySqlSection.Db_Server_Name {
            get {
                string str = string.Empty;
                str = GetString("MYSQL", "DB_SERVER_NAME");

                if (str == string.Empty)
                    str = GetString(SYSTEM_SECT, "DB_SERVER_NAME"); 

               return str;
            }
            set { SetString("MYSQL", "DB_SERVER_NAME ", value); }
        }
        string IFPProIniMySqlSection.Db_User {
            get {
                string str = string.Empty;
                str = GetString("MYSQL", "DB_USER");

                if (str == string.Empty)
                    str = GetString(SYSTEM_SECT, "DB_USER");

                return str;
            }
            set { SetString("MYSQL", "DB_USER ", value); }
        }
        /// <summary>
        /// Same lookup, and the value is returned exactly as the file holds it.
        /// </summary>
        string IFPProIniMySqlSection.Db_Passord {
            get {
                string str = string.Empty;
                str = GetString("MYSQL", "DB_PASSWORD");

                if (str == string.Empty)
                    str = GetString(SYSTEM_SECT, "DB_PASSWORD");


                return str;
            }
            set { SetString("MYSQL", "DB_PASSWORD ", value); }
        }
        /// <summary>
        /// Same lookup; the option text is passed through unparsed.
        /// </summary>
        string IFPProIniMySqlSection.Db_Option {
            get {
                string str = string.Empty;
                str = GetString("MYSQL", "DB_OPTION");

                if (str == string.Empty)
                    str = GetString(SYSTEM_SECT, "DB_OPTION");


                return str;
            }
            set { SetString("MYSQL", "DB_OPTION ", value); }
        }
        /// <summary>
        /// The port stays text. No numeric parsing happens here, so any conversion is left to the
        /// caller.
        /// </summary>
        string IFPProIniMySqlSection.Db_Port {
            get {
                string str = string.Empty;
                str = GetString("MYSQL", "DB_PORT");

                if (str == string.Empty)
                    str = GetString(SYSTEM_SECT, "DB_PORT");


                return str;
            }
            set { SetString("MYSQL", "DB_PORT  ", value); }
        }
        #endregion 
    }
}
