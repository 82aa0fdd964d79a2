/*
 * Exposes the application's per-user settings as static properties. Each property maps to an
 * application name, a group and a key, and reads or writes a text value. Every getSetting and
 * saveSetting overload ends in the five-argument getSetting or in saveSettings, and both of those
 * hand the work to the shared FileRegistrySettingsCollection in fileRegSys. The default
 * application name comes from _regkeyapp, which changes with the company set through
 * ImpostaNomeAziendaCorrente, so the company must be set before settings are read for it. A second
 * group of methods opens keys under Registry.CurrentUser directly, to copy one company's key tree
 * into another and to delete tree-list layout keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Globalization;

namespace renvavan.teltador.@global.settings
{
    //Questa classe è un singleton
    public static class RegistryApplicationSettings
    {
        /// <summary>
        /// The single shared store behind every getSetting and saveSetting call. Reassigning it
        /// through FileRegSys sends all later reads and writes to the new instance. DuplicaValori,
        /// RemoveRegistryKey, ControllaImpostazioneTreeList and RimuoviVociTreeList do not use it;
        /// they work on Registry.CurrentUser directly.
        /// </summary>
        private static FileRegistrySettingsCollection fileRegSys = new FileRegistrySettingsCollection();
        /// <summary>
        /// Current company name, empty at start, so _regkeyapp is the bare base name until
        /// ImpostaNomeAziendaCorrente is assigned. The _regkeyapp getter calls ToString on this
        /// field, so assigning null makes every access to _regkeyapp throw NullReferenceException.
        /// </summary>
        private static string _aziName = "";
        /// <summary>
        /// Lets callers reach the store or replace it. The setter only swaps the reference; values
        /// held by the old instance are not carried over. Replace it before the next setting
        /// access, so that reads and writes do not end up split across two stores.
        /// </summary>
        public static FileRegistrySettingsCollection FileRegSys
        {
            get { return RegistryApplicationSettings.fileRegSys; }
            set { RegistryApplicationSettings.fileRegSys = value; }
        }

        /// <summary>
        /// Aggiorna la struttura dati del file di configurazione leggendo o salvando il file su file system
        /// </summary>
        public static void RefreshFileRegSys()
        {
            // Acts on whichever instance fileRegSys holds at the moment of the call. After
            // FileRegSys has been reassigned, only the new store is refreshed.
            fileRegSys.Refresh();
        }

        /// <summary>
        /// Variabile pubblica che contiene al chiave di registro
        /// </summary>
        public static  string _rgkypp = "TeltaDor2005";
        /// <summary>
        /// Variaibile pubblica che contiene la chiave di registro principale dell'applicazione
        /// </summary>
        public static string _regkeyapp
        {
            // Empty company name selects the base key "TeltaDor2005". Any other name gives
            // "TeltaDor2005_" plus the name, so company "X" uses "TeltaDor2005_X". Every setting that
            // uses this key moves with the current company.
            get 
            {
                // The test is on exact equality with the empty string. A whitespace-only name such
                // as " " counts as non-empty and yields "TeltaDor2005_ ".
                if (_aziName.ToString().Equals(""))
                {
                    return _rgkypp;
                }
                else
                {
                    return _rgkypp + "_" + _aziName;
                }
            }
        }
        /// <summary>
        /// Reads key "TestMode" in group "Generale" under the current company key, with default
        /// "0". The catch is a second fallback: an exception that escapes getSetting, including one
        /// raised while getSetting stores the default, returns "0" instead of reaching the caller.
        /// </summary>
        public static string TestingMode
        {
            get
            {
                try
                {
                    return RegistryApplicationSettings.getSetting("Generale", "TestMode", "0", true).ToString();
                }
                catch (Exception) { return "0"; }
            }
            set
            {
                // Stores whatever text the caller passes. The getter does no parsing, so callers
                // decide what values other than "0" mean.
                RegistryApplicationSettings.saveSetting("Generale", "TestMode", value.ToString());
            }
        }
        /// <summary>
        /// GroupReg.Generale.ToString() yields "Generale". This entry therefore shares a group with
        /// the settings that pass the literal string "Generale", such as TestingMode.
        /// </summary>
        public static string LastConfigurationFileSelect
        {
            get
            {
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "LastConfigurationFileSelect", "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "LastConfigurationFileSelect", value);
            }
        }
        /// <summary>
        /// Variabile pubblica che contiene la sottochiave di registro principale dell'applicazione
        /// </summary>
        public static string _subKeyName = "SOFTWARE\\VB and VBA Program Settings\\";
        /// <summary>
        /// Variabile pubblica che contiene la chiave principale di registro dell'applicazione
        /// </summary>
        public static string MainRegistryApplicationKey
        {
            // Builds a display path, not a key used for access. Registry.CurrentUser.ToString()
            // yields "HKEY_CURRENT_USER", so for company "X" the result is
            // "HKEY_CURRENT_USER\SOFTWARE\VB and VBA Program Settings\TeltaDor2005_X".
            get { return Registry.CurrentUser.ToString() + "\\" + _subKeyName + RegistryApplicationSettings._regkeyapp; }
        }
        /// <summary>
        /// variaibile pubblica che contiene il nome dell'immagine di backgroud dell'applciazione memorizzata
        /// nel registro di sistema
        /// </summary>
        public static string BackGroundFileName
        {
            // The key name is the enum member name "BCKImageFile". An empty default is handed to
            // the store with creation requested, so a missing entry reads as "". Whether the image
            // is shown is kept apart, in PersonalBackGroundImage.
            get { return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.BCKImageFile, "", true).ToString(); }
            set { RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.BCKImageFile, value.ToString()); }
        }

        public static string ImpostazioniStampaImportMultiploDocumenti
        {
            get
            {
                // ToUpper on the literal makes the key "IMPORTMULTIPLODOCTIPOEXPORT". The setter
                // applies the same call, so both sides always use the same key. The default is
                // "PR".
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "ImportMultiploDocTipoExport".ToUpper(), "PR", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "ImportMultiploDocTipoExport".ToUpper(), value);
            }
        }
        
        //filtri date lista ordini fornitori
        public static string FiltroDateListaOrdiniFornitore
        {
            get
            {
                // The default is built at each read as two dates in the current culture's
                // DateTime.ToString format, joined by "|": 1 January and 31 December of the
                // current year, each at midnight. Because the default depends on the clock and the
                // culture, two reads in different years or cultures pass different defaults.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, RegistryApplicationSettings.KeyReg.ORDFORNDATAINFI, (new DateTime(DateTime.Today.Year, 1, 1)).Date.ToString() + "|" + (new DateTime(DateTime.Today.Year, 12, 31)).Date.ToString(), true).ToString();
            }
            set
            {
                // Stored as given. The getter returns the raw string, so callers must split on "|"
                // and parse the two halves with a culture that matches the one used to write them.
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, RegistryApplicationSettings.KeyReg.ORDFORNDATAINFI, value.ToString());
            }
        }
        
        //filtri date lista consegne telefon
        public static string FiltroDateListaConsegne
        {
            get
            {
                // Same range format and year-long default as FiltroDateListaOrdiniFornitore, but
                // stored under key "CONSDTINFI" in group "FiltroDate".
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, RegistryApplicationSettings.KeyReg.CONSDTINFI, (new DateTime(DateTime.Today.Year, 1, 1)).Date.ToString() + "|" + (new DateTime(DateTime.Today.Year, 12, 31)).Date.ToString(), true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, RegistryApplicationSettings.KeyReg.CONSDTINFI, value.ToString());
            }
        }

        //Parametri di refresh
        public static int LiveUpdateTotalSecondDifference()
        {
            try
            {
                // The plain group name "Path" matches GroupReg.Path.ToString(), so this entry sits
                // with the path settings. Non-numeric text throws FormatException, and a number
                // beyond int range throws OverflowException. Both are caught and 120 is returned,
                // the same value as the stored default.
                return Convert.ToInt32(RegistryApplicationSettings.getSetting("Path", "LiveUpdateTotalSecondDifference", "120", true).ToString());
            }
            catch (Exception)
            {
                return 120;
            }
        }
        /// <summary>
        /// restituisce la data di installazione del server gestionale
        /// </summary>
        public static string ServerInstallationExecutingDate 
        {
            get 
            {
                // "ServerInstallationInfo" is not a GroupReg member, so only the string overloads
                // reach this group. The value is returned as text and never parsed as a date here.
                return RegistryApplicationSettings.getSetting("ServerInstallationInfo", "ServerInstallationDate", "", true).ToString();
            }
            set 
            {
                RegistryApplicationSettings.saveSetting("ServerInstallationInfo", "ServerInstallationDate", value);
            } 
        }
        /// <summary>
        /// variabile contenente gli stati selezionati alla nuova modalita di ricerca degli articoli
        /// </summary>
        public static string SituazioneArticoliStatiLavoroSelected
        {
            get 
            {
                try
                {
                    // Same double fallback as TestingMode: an empty default, plus a catch that
                    // also returns "" if getSetting throws.
                    return RegistryApplicationSettings.getSetting("Generale", "SituazioneArticoliStatiLavoroSelected", "", true).ToString();
                }
                catch (Exception) { return ""; }
            }
            set 
            {
                RegistryApplicationSettings.saveSetting("Generale", "SituazioneArticoliStatiLavoroSelected", value.ToString());
            }
        }
        /// <summary>
        /// memorizza se il file fptrasf.exe ha generato il file di regirstro ma one potuto distruggerlo
        /// </summary>
        public static bool RegistryFileHasTransfering
        {
            get
            {
                // Passes the fixed application name "TeltaDor2005", so this flag does not follow
                // the current company. The group is written "GENERALE" in capitals, unlike the
                // "Generale" used elsewhere. The flag is true only when the stored text is exactly
                // "1".
                return RegistryApplicationSettings.getSetting("TeltaDor2005", "GENERALE", "RegistryFileHasTransfering", "0", true).ToString().Equals("1");
            }
            set 
            {
                // The setter writes only "1" or "0", so a value it stores always reads back
                // through the getter's Equals("1") test.
                if (value)
                {
                    RegistryApplicationSettings.saveSetting("TeltaDor2005", "GENERALE", "RegistryFileHasTransfering", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting("TeltaDor2005", "GENERALE", "RegistryFileHasTransfering", "0");
                }
            }
        }
        /// <summary>
        /// Path di export dei lavori con formativo tckx
        /// </summary>
        public static string FPPROTxjFolderExport
        {
            get
            {
                // The key text is the same as the property name. The empty default means a folder
                // that was never set reads as "".
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "FPPROTxjFolderExport", "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "FPPROTxjFolderExport", value);
            }
        }
        /// <summary>
        /// path di export dxf dei lavori
        /// </summary>
        public static string FPPRODxfFolderExport
        {
            get
            {
                // The stored key is "FPPRODXFFolder", not the property name. Renaming the property
                // leaves the key alone, but changing this literal makes earlier saved folders
                // unreachable.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "FPPRODXFFolder", "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "FPPRODXFFolder", value);
            }
        }
        /// <summary>
        /// Tipologia del visualizzatore di immagini
        /// </summary>
        public static PictureBoxSizeMode VisualizzatoreIMGPictureSizeMode
        {
            get
            {
                // Convert.ToInt32 runs without a try, so non-numeric stored text throws out of the
                // getter. A stored "0" maps to Zoom, and any other number is cast straight to
                // PictureBoxSizeMode: "1" gives StretchImage, and an out-of-range number such as
                // "9" becomes an undefined enum value without error.
                int modeNumb = Convert.ToInt32(RegistryApplicationSettings.getSetting("Generale", "VisualizzatoreIMGPictureSizeMode", "0", true));
                // PictureBoxSizeMode.Normal has the value 0. Saving Normal therefore writes "0",
                // which this branch reads back as Zoom, so Normal cannot round-trip through this
                // setting.
                if (modeNumb == 0)
                {
                    return PictureBoxSizeMode.Zoom;
                }
                else
                {
                    return (PictureBoxSizeMode)modeNumb;
                }
            }
            set
            {
                // Convert.ToInt32 on the enum gives its underlying number, so Zoom is stored as
                // "4" and CenterImage as "3", matching the cast in the getter.
                RegistryApplicationSettings.saveSetting("Generale", "VisualizzatoreIMGPictureSizeMode", Convert.ToInt32(value).ToString());
            }

        }

        /// <summary>
        /// Like RegistryFileHasTransfering, bound to the fixed name "TeltaDor2005" rather than the
        /// current company key.
        /// </summary>
        public static string ElencoLavoriColonnaOrdinamento
        {
            get
            {
                // Group "AnagLavori" and key "ColumnSorted" are literal names that no enum member
                // matches.
                return RegistryApplicationSettings.getSetting(@"TeltaDor2005", "AnagLavori", "ColumnSorted", "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(@"TeltaDor2005", "AnagLavori", "ColumnSorted", value.ToString());
            }
        }
        /// <summary>
        /// Data di aggiornamento del registro di sistema
        /// </summary>
        public static string GetLastInfoReleaseDateModified
        {
            get
            {
                return RegistryApplicationSettings.getSetting("Generale", "GetLastInfoReleaseDateModified", "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting("Generale", "GetLastInfoReleaseDateModified", value);
            }
        }
        /// <summary>
        /// memorizza la possibilita di abilitare la funzionalità di update
        /// </summary>
        public static bool AbilitaUpdateApplication
        {
            get
            {
                // The key is the enum name "LIVEUpdateEnabledState" in group "Generale". The
                // default "0" makes a missing entry read as false.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.LIVEUpdateEnabledState, "0", true).ToString().Equals("1");
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.LIVEUpdateEnabledState, "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.LIVEUpdateEnabledState, "0");
                }
            }
        }
        public static bool InizioFineProduzione_AbilitaScarico
        {
            get
            {
                // The default here is "1", so a missing entry reads as true. Most other flags in
                // this class default to "0".
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_AbilitaScarico", "1", true).ToString().Equals("1");
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_AbilitaScarico", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_AbilitaScarico", "0");
                }
            }
        }
        public static bool InizioFineProduzione_AbilitaCarico
        {
            get
            {
                // String == compares content, so this test behaves the same as the Equals("1")
                // form used by the other flags. The default "1" again makes a missing entry read
                // as true.
                if (RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_AbilitaCarico", "1", true).ToString() == "1")
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_AbilitaCarico", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_AbilitaCarico", "0");
                }
            }
        }
        public static string InizioFineProduzione_MagazzinoCarico
        {
            get
            {
                // The default is the literal "###". Callers that compare against a warehouse code
                // get "###" back when nothing has been stored.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_MagazzinoCarico", "###", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_MagazzinoCarico", value);
            }
        }
        public static bool InizioFineProduzione_AbilitaScaricoDaMagazziniTemporanei
        {
            get
            {
                // Defaults to "0", so unloading from temporary warehouses is off until it is
                // explicitly stored as "1".
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_AbilitaScaricoDaMagazziniTemporanei", "0", true).ToString().Equals("1");
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_AbilitaScaricoDaMagazziniTemporanei", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_AbilitaScaricoDaMagazziniTemporanei", "0");
                }
            }
        }
        /// <summary>
        /// Same "###" default as InizioFineProduzione_MagazzinoCarico, under its own key, so the
        /// load and unload warehouses are set independently.
        /// </summary>
        public static string InizioFineProduzione_MagazzinoScarico
        {
            get
            {
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_MagazzinoScarico", "###", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "InizioFineProduzione_MagazzinoScarico", value);
            }
        }
        public static bool AttivaNuovoOrdinamentoCAA
        {
            get
            {
                // The stored key is "NuovoOrdCAA", which differs from the property name. The
                // default "0" makes a missing entry read as false.
                if (RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "NuovoOrdCAA", "0", true).ToString() == "1")
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "NuovoOrdCAA", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "NuovoOrdCAA", "0");
                }
            }
        }
        public static bool ApplicaOrarioLavorativoInPianificazioneAttivita
        {
            get
            {
                return true;
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "OrarioLavInPianificazioneAtt", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "OrarioLavInPianificazioneAtt", "0");
                }
            }
        }
        public static bool NEURALAbilitaImportazione
        {
            get
            {
                // The stored key is "NEURAFlag". Only the text "1" enables the feature; empty or
                // other text reads as false.
                if (RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "NEURAFlag", "0", true).ToString() == "1")
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "NEURAFlag", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "NEURAFlag", "0");
                }
            }
        }
        public static int NEURALThreadInterval
        {
            get
            {
                // Local fallback that is returned when conversion fails. Non-numeric text or an
                // out-of-range number leaves it at 300, the same value passed as the stored
                // default.
                int defval = 300;
                try
                {
                    defval = Convert.ToInt32(RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "NEURAThreadInterval", "300", true).ToString());
                }
                catch (Exception)
                {                    
                }
                return defval;
                
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "NEURAThreadInterval", value.ToString());
            }
        }
        public static bool GeneraFabbDaVociAzzeraPrezzi
        {
            get
            {
                // Defaults to "0". The setter writes only "1" or "0", so the value round-trips
                // exactly.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "GeneraFabbDaVociAzzeraPrezzi", "0", true).ToString().Equals("1");
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "GeneraFabbDaVociAzzeraPrezzi", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "GeneraFabbDaVociAzzeraPrezzi", "0");
                }
            }
        }

        public static string ImpostaNomeAziendaCorrente
        {
            // Write-only. A new company name changes _regkeyapp at once, and so changes both the
            // settings that use the default application name and the paths built by
            // DuplicaValoriRegistroMultiazienda, RemoveRegistryKey, ControllaImpostazioneTreeList
            // and RimuoviVociTreeList. Values already read before the change are not refreshed by
            // this setter.
            set { _aziName = value; }
        }

        /// <summary>
        /// Copies a company's registry tree into another company's key under HKEY_CURRENT_USER.
        /// Both names are appended to the current _regkeyapp with "_", so with no company set,
        /// source "A" and destination "B" map to "...\TeltaDor2005_A" and "...\TeltaDor2005_B". An
        /// empty source uses the current application key itself. The copy is done by DuplicaValori,
        /// and all failures are swallowed by the two catch blocks.
        /// </summary>
        public static void DuplicaValoriRegistroMultiazienda(string AziendaSorgente, string AziendaDestinazione)
        {
            try
            {
                //Chiave di destinazione formata dalla radice TeltaDor2005 più il suffisso dell'azienda
                RegistryKey keySource = Registry.CurrentUser.OpenSubKey(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp);
                
                // The suffix is added to _regkeyapp as it stands. If a company "X" is already
                // current, source "A" becomes "TeltaDor2005_X_A", not "TeltaDor2005_A".
                if (!AziendaSorgente.Equals(""))
                {
                    // A non-empty source is looked up as a sibling key, "_" plus the name, of the
                    // current application key.
                    keySource=Registry.CurrentUser.OpenSubKey(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp+"_"+AziendaSorgente);
                }
                
                try
                {
                    // An empty destination name skips the whole copy, because a copy onto the
                    // source key itself is never attempted.
                    if (!AziendaDestinazione.Equals(""))
                    {                        
                        RegistryKey keyDest;
                        keyDest=Registry.CurrentUser.OpenSubKey(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp+"_"+AziendaDestinazione);

                        // A missing destination is created first. The parent key "SOFTWARE\VB and
                        // VBA Program Settings" is opened writable, because CreateSubKey needs
                        // write access on the parent.
                        if (keyDest == null)
                        {                            
                            keyDest = Registry.CurrentUser.OpenSubKey(RegistryApplicationSettings._subKeyName, true);
                            keyDest.CreateSubKey(RegistryApplicationSettings._regkeyapp+"_"+AziendaDestinazione,RegistryKeyPermissionCheck.ReadWriteSubTree);
                            // The new key is reopened read-only only to obtain its full name.
                            // DuplicaValori opens it again by that name, with write access.
                            keyDest = Registry.CurrentUser.OpenSubKey(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp + "_" + AziendaDestinazione);
                            if (keyDest != null)
                            {
                                // If the source key does not exist, OpenSubKey returned null, so
                                // keySource.ToString() throws NullReferenceException. The inner
                                // catch swallows it, and a destination key created just above
                                // stays empty.
                                DuplicaValori(keySource.ToString(), keyDest.ToString());
                            }
                        }
                        else
                        {
                            //azienda destinazione trovata nel registro - vado come se fossi una ristrutture di quelle
                            //presenti nel registro
                            DuplicaValori(keySource.ToString(), keyDest.ToString());
                        }
                    }
                }
                catch (Exception) { }
            }
            catch (Exception ) { }
        }

        /// <summary>
        /// Recursive copy between two keys given by full name, as RegistryKey.ToString() returns
        /// it. Values are copied first, then each child key is created and copied by a recursive
        /// call. Existing destination values with the same name are overwritten, and values present
        /// only in the destination are kept.
        /// </summary>
        private static void DuplicaValori(string sorg, string dest)
        {
            try
            {
                // The names arrive with the root prefix, such as
                // "HKEY_CURRENT_USER\SOFTWARE\...\TeltaDor2005_A". The prefix is removed because
                // OpenSubKey on Registry.CurrentUser expects a path relative to that root.
                sorg = sorg.Replace(@"HKEY_CURRENT_USER\", "");
                dest = dest.Replace(@"HKEY_CURRENT_USER\", "");

                RegistryKey keySource = Registry.CurrentUser.OpenSubKey(sorg, false);
                // The destination is opened writable because SetValue and CreateSubKey both need
                // write access.
                RegistryKey keyDest = Registry.CurrentUser.OpenSubKey(dest, true);

                //Duplico i valori del registro presenti nell'area di configurazione da registro
                String valueName, nodesorgenteName;
                string[] valori = keySource.GetValueNames();
                for (int j = 0; j < valori.Length; j++)
                {
                    valueName = valori[j];
                    // Passing GetValueKind keeps the stored type. A DWORD stays a DWORD and a
                    // multi-string stays a multi-string, instead of being turned into a string.
                    keyDest.SetValue(valueName, keySource.GetValue(valueName), keySource.GetValueKind(valueName));
                }

                //genero i valori dei sottonodi e ne duplico i rimanenti
                valori = keySource.GetSubKeyNames();
                // Each child key is created in the destination and then filled by a recursive
                // call. That call has its own try, so a failure inside one child stops only that
                // subtree, and the loop continues with the next sibling. A failure in CreateSubKey
                // at this level ends the loop for the remaining siblings.
                for (int k = 0; k < valori.Length; k++)
                {
                    nodesorgenteName=valori[k];
                    //Duplico il nodo
                    keyDest.CreateSubKey(nodesorgenteName);
                    //Duplico i valori del nodo sorgente
                    DuplicaValori(keySource.ToString()+"\\"+nodesorgenteName,keyDest.ToString()+"\\"+nodesorgenteName);
                }
            }
            catch (Exception ) { }
        }


            
        /// <summary>
        /// Falls back to 5 decimals when the stored text is not an integer. Convert.ToInt32 accepts
        /// the object returned by getSetting because that object is a string.
        /// </summary>
        public static int FormatNumberTotalDecimalShow
        {
            get
            {
                int i = 5;
                try
                {
                    i = Convert.ToInt32(RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "FormatNumberTotalDecimalShow", "5", true));
                }
                catch (Exception) { }
                return i;
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "FormatNumberTotalDecimalShow", value.ToString());
            }
        }
        /// <summary>
        /// Same pattern as FormatNumberTotalDecimalShow, with 2 as both the stored default and the
        /// fallback.
        /// </summary>
        public static int FormatNumberFixedZeroShow
        {
            get
            {
                int i = 2;
                try
                {
                    i = Convert.ToInt32(RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "FormatNumberFixedZeroShow", "2", true));
                }
                catch (Exception) { }
                return i;
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "FormatNumberFixedZeroShow", value.ToString());
            }
        }
        public static bool FormatNumberApplyOtherZeroPart
        {
            get
            {
                // The initial true is returned only if the call below throws. Otherwise the result
                // comes from the stored text, with a default "0" that reads as false.
                bool retValue = true;
                try
                {
                    // Concatenating with "" turns a null result into "", so a null from the store
                    // reads as false instead of throwing.
                    retValue = Convert.ToString("" + RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "FormatNumberApplyOtherZeroPart", "0", true)).Equals("1");
                }
                catch (Exception) { }
                return retValue;
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "FormatNumberApplyOtherZeroPart", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "FormatNumberApplyOtherZeroPart", "0");
                }
            }
        }

        public static string Scadenze_ModalitaRaggruppamentoVis
        {
            get
            {
                // The default is the literal "NO". The value is free text and is not checked
                // against any list here.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "ScadenzeTabletControl_Raggruppamento", "NO", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "ScadenzeTabletControl_Raggruppamento", value);
            }
        }
        public static string MonthName(int month)
        {
            try
            {
                // GetMonthName accepts 1 to 13. Any other number throws
                // ArgumentOutOfRangeException, which is caught, so MonthName(0) returns "". Names
                // follow the current UI culture: in an Italian culture MonthName(1) gives
                // "gennaio".
                return CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(month).ToString();
            }
            catch (Exception)
            {
                return "";                
            }
        }
        public static string InstallationDate
        {
            get
            {
                // The key is the enum name "ID", not a name containing "Installation", so searches
                // by that word will not find it in the store.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.ID, "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.ID, value.ToString());
            }
        }
        public static string LastOpenDate
        {
            get
            {
                // The two-argument overload passes "" as the default and requests creation, so a
                // missing entry reads as "".
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "LD").ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "LD", value.ToString());
            }
        }
        /// <summary>
        /// Visualizza log info impegni di magazzino
        /// </summary>
        public static bool ImpegniMagazzinoVisualizzaLogState
        {
            get
            {
                // Defaults to "0", so the log view stays hidden until "1" is stored.
                return RegistryApplicationSettings.getSetting("Generale", "ImpegniMagazzinoVisualizzaLogState","0", true).ToString().Equals("1");
            }
            // The setter writes under the current company key, the same one the getter reads.
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting("Generale", "ImpegniMagazzinoVisualizzaLogState", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting("Generale", "ImpegniMagazzinoVisualizzaLogState", "0");
                }
            }
        }
        public static string GruppiOperazioniTableXmlLastWriteDate
        {
            get
            {
                // Kept in group "FiltroDate" although the value is a timestamp, not a range. It is
                // stored and returned as plain text with no date parsing.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "GruppiOperazioniTableXmlLastWriteDate", "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "GruppiOperazioniTableXmlLastWriteDate", value.ToString());
            }
        }
        /// <summary>
        /// Memorizza la possibilità di visualizzare l'immagine personalizzata o meno
        /// </summary>
        public static bool PersonalBackGroundImage
        {
            get
            {
                // The key is the enum name "ShowPersonalBCKGRNDImage". Only "1" makes the personal
                // image show; empty or other text reads as false.
                string retView = RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.ShowPersonalBCKGRNDImage, "0", true).ToString();
                return retView.Equals("1");
            }
            set
            {
                // Starts from "0" and switches to "1" only for true, so the stored text is always
                // one of the two values the getter expects.
                string Val = "0";
                if (value) { Val = "1"; }
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.ShowPersonalBCKGRNDImage, Val);
            }

        }
        /// <summary>
        /// Memorizza la possibilità di Autodeterminazione stato lavori 
        /// </summary>
        public static bool AutodeterminazioneStatoLavori
        {
            get
            {
                // Same "1"/"0" pattern as PersonalBackGroundImage, under the literal key
                // "AutodeterminaStatoLavori".
                string retView = RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "AutodeterminaStatoLavori", "0", true).ToString();
                return retView.Equals("1");
            }
            set
            {
                string Val = "0";
                if (value) { Val = "1"; }
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "AutodeterminaStatoLavori", Val);
            }

        }
        /// <summary>
        /// Memorizza la possibilità di Autodeterminazione stato documenti 
        /// </summary>
        public static bool AutodeterminazioneStatoDocumenti
        {
            get
            {
                // Independent of AutodeterminazioneStatoLavori: documents and jobs are switched by
                // separate keys.
                string retView = RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "AutodeterminaStatoDocumenti", "0", true).ToString();
                return retView.Equals("1");
            }
            set
            {
                string Val = "0";
                if (value) { Val = "1"; }
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "AutodeterminaStatoDocumenti", Val);
            }

        }

        public static DateTime LastDBUpdateModifiedDate
        {
            get
            {
                // The stored format is year#month#day#hour#minute#second with no zero padding. The
                // default "1900#1#1#0#0#0" reads as midnight on 1 January 1900.
                string dbupdate = RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "DBUpdateLastDateModified", "1900#1#1#0#0#0", true).ToString();
                // The same string is split six times, once per field. RemoveEmptyEntries drops
                // empty parts, so "1900##1#0#0#0" shifts the fields and leaves only five. Fewer
                // than six parts throws IndexOutOfRangeException, non-numeric parts throw
                // FormatException, and an impossible date throws ArgumentOutOfRangeException. None
                // of these is caught, so all reach the caller.
                DateTime retdate = new DateTime(Convert.ToInt32(dbupdate.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]), Convert.ToInt32(dbupdate.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1]), Convert.ToInt32(dbupdate.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[2]), Convert.ToInt32(dbupdate.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[3]), Convert.ToInt32(dbupdate.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[4]), Convert.ToInt32(dbupdate.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[5]));
                return retdate;
            }
            set
            {
                // Writes the six fields without padding, matching the parser. Storing midnight of
                // 1 January 1900 writes exactly the default text, so that moment cannot be told
                // apart from "never stored".
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "DBUpdateLastDateModified", value.Year.ToString() + "#" + value.Month.ToString() + "#" + value.Day.ToString() + "#" + value.Hour.ToString() + "#" + value.Minute.ToString() + "#" + value.Second.ToString());
            }
        }

        /// <summary>
        /// Memorizza la schermatura che determina la posizione verticale e orizzontal del logo di sistema
        /// </summary>
        public static int LocationOfLogoOnPersonalImage
        {
            get 
            {
                try
                {
                    Boolean ok;
                    int retValue;
                    // TryParse never throws on bad text, so non-integer text returns the fallback
                    // 9, the same value as the stored default. The outer catch covers only
                    // exceptions from getSetting itself.
                    ok = Int32.TryParse(RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.PositionOfLogoOnPersonalImage, "9", true).ToString(), out retValue);
                    if (ok)
                    {
                        return retValue;
                    }
                    else
                    {
                        return 9;
                    }
                }
                catch (Exception) { return 9; }
            }
            set 
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.PositionOfLogoOnPersonalImage, value.ToString());
            }
        }
        /// <summary>
        /// memorizza lo stepper dei metri lineari
        /// </summary>
        public static string GestMetriLineariStepperValue
        {
            get
            {
                // The getter calls the five-argument overload with _regkeyapp, "Generale" and
                // "GestMLStepper". The setter's enum overload produces the same three strings, so
                // both sides address one entry. The default is the text "500", returned as a
                // string.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings._regkeyapp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.GestMLStepper.ToString(), "500", true).ToString();
            }
            set 
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.GestMLStepper, value);
            }
        }
        /// <summary>
        /// memorizza la data di valorizzazione fiscale
        /// </summary>
        public static DateTime DataValorizzazioneFiscaleMagazzinoAl
        {
            get
            {
                // Today's date is the fallback, both when nothing is stored and when parsing
                // fails.
                DateTime retDate = DateTime.Today;
                try
                {
                    string readedValue = RegistryApplicationSettings.getSetting(RegistryApplicationSettings._regkeyapp, RegistryApplicationSettings.GroupReg.Generale.ToString(), "DataValorizzazioneFiscaleMagazzinoAl", "", true).ToString();
                    // An empty entry keeps today. Otherwise the text is split on "|" into year,
                    // month and day, as the setter writes them. Fewer than three parts or an
                    // invalid date throws, is swallowed, and leaves today as the result.
                    if (!readedValue.Equals(""))
                    {
                        retDate = new DateTime(Convert.ToInt32(readedValue.Split("|".ToCharArray())[0]), Convert.ToInt32(readedValue.Split("|".ToCharArray())[1]), Convert.ToInt32(readedValue.Split("|".ToCharArray())[2]));
                    }
                }
                catch (Exception)
                {
                }
                return retDate;
            }
            set
            {
                // value.Year + "|" is int-plus-string concatenation, which already gives a string.
                // The result has no zero padding, matching the Convert.ToInt32 parsing in the
                // getter.
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "DataValorizzazioneFiscaleMagazzinoAl", Convert.ToString(value.Year + "|" + value.Month + "|" + value.Day));
            }
        }
        /// <summary>
        /// impostazione associazione dei prezzi a zero
        /// </summary>
        public static bool ImportFPPROAssociaPrezzoZero {
            get 
            {
                // "IMPORTFPPRO" is a literal group name that no GroupReg member has. Only "1"
                // reads as true.
                string retValue = RegistryApplicationSettings.getSetting("IMPORTFPPRO", "AssociaPrezzoZero", "0", true).ToString();
                return retValue.Equals("1");
            }
            set 
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting("IMPORTFPPRO", "AssociaPrezzoZero", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting("IMPORTFPPRO", "AssociaPrezzoZero", "0");
                }
            }
        }
        
        /// <summary>
        /// memorizza il parametro confronto dello step dei metri lineari
        /// </summary>
        public static string GestMetriLineariParametroConfronto
        {
            get
            {
                // Same construction as GestMetriLineariStepperValue, with key "GestMLConfrparam"
                // and default "100".
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings._regkeyapp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.GestMLConfrparam.ToString(), "100", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.GestMLConfrparam, value);
            }
        }
        /// <summary>
        /// chiave applicazione in maiuscolo
        /// </summary>
        public static string RegkeyApp
        {
            // The upper-cased form of _regkeyapp, for example "TELTADOR2005_X". Several path and
            // display settings pass it as the application name while most others pass _regkeyapp
            // unchanged. Whether the two spellings reach the same entry is decided by the store's
            // lookup.
            get { return RegistryApplicationSettings._regkeyapp.ToUpper(); }
        }
        /// <summary>
        /// memorizza l'ultimo path (file nello specifico) di import fabbisogni da fppro
        /// </summary>
        public static string LastPathImportFabbisogniFPPRO
        { 
            get
            {
                // The key is the literal "LastPathImpFabb" in group "Path". The value is a full
                // file path, stored as given.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Path, "LastPathImpFabb", "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Path, "LastPathImpFabb", value);
            }
        }
        public static string mostraNavigatore
        {
            get
            {
                // Both the getter and the setter use RegkeyApp, "Generale" and
                // "PannelloNavigazione", so this setting is read and written under the upper-cased
                // application name.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.PannelloNavigazione.ToString(), "0", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.PannelloNavigazione.ToString(), value);
            }
        }
        public static string mostraBrowser
        {
            get
            {
                // Uses KeyReg.FieldListScadenzAtt, not KeyReg.Browser. The two enum members share
                // the value 4, as noted on the enum.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.FieldListScadenzAtt.ToString(), "0", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.FieldListScadenzAtt.ToString(), value);
            }
        }
        public static string mostraDescrizoneBottoni
        {
            get
            {
                // Default "0". The value is returned as text, and callers interpret it.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.DescrizioneBottoni.ToString(), "0", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.DescrizioneBottoni.ToString(), value);
            }
        }
        public static string ContabIndCommesseSelezionate
        {
            get
            {
                // The stored key is "ContabIndCodLavSelect". The text holds whatever selection the
                // caller wrote; no separator is imposed here.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "ContabIndCodLavSelect", "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "ContabIndCodLavSelect", value.ToString());
            }
        }
        public static string CurrentLanguage
        {
            get
            {
                // The default is the current UI culture's name, such as "it-IT", taken at each
                // read. Before anything is stored, the result follows the culture of the running
                // thread.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "CurrentLanguage", System.Globalization.CultureInfo.CurrentUICulture.ToString(), true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "CurrentLanguage", value.ToString());
            }
        }
        public static bool CurrentLanguageHasChanged
        {
            get
            {
                // Reads the store up to twice. "1" returns true. Any other text, whether "0",
                // empty or anything else, ends in false, either through the second check or
                // through the final return.
                if (getSetting(RegistryApplicationSettings.GroupReg.Generale, "CurrentLanguageHasChanged", "0", true).ToString().Equals("1"))
                {
                    return true;
                }
                if (getSetting(RegistryApplicationSettings.GroupReg.Generale, "CurrentLanguageHasChanged", "0", true).ToString().Equals("0"))
                {
                    return false;
                }
                return false;
            }
            set
            {
                if (value)
                {
                    saveSetting(RegistryApplicationSettings.GroupReg.Generale, "CurrentLanguageHasChanged", "1");
                }
                else
                {
                    saveSetting(RegistryApplicationSettings.GroupReg.Generale, "CurrentLanguageHasChanged", "0");
                }
            }
        }
        public static bool GetExpandoOpenState(string keyExpando)
        {
            // One entry per expander, keyed "EXPANDOCTRL-" plus the given name; "Filtri" gives
            // "EXPANDOCTRL-Filtri". The default "1" makes an expander that was never stored start
            // open.
            return getSetting(RegistryApplicationSettings.GroupReg.Generale, "EXPANDOCTRL-" + keyExpando, "1", true).ToString().Equals("1");
        }
        public static void SetExpandoOpenState(string keyExpando, bool State)
        {
            // Writes the same composed key as GetExpandoOpenState, using only "1" or "0", so each
            // expander's state round-trips.
            if (State)
            {
                saveSetting(RegistryApplicationSettings.GroupReg.Generale, "EXPANDOCTRL-" + keyExpando, "1");
            }
            else
            {
                saveSetting(RegistryApplicationSettings.GroupReg.Generale, "EXPANDOCTRL-" + keyExpando, "0");
            }
        }
        public static string LastUpdatePackageDate
        {
            get
            {
                // The key is the enum name "LIVEUpdateLastPakageDate". The value is stored and
                // returned as raw text, not as a DateTime.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.LIVEUpdateLastPakageDate, "", true).ToString();
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, RegistryApplicationSettings.KeyReg.LIVEUpdateLastPakageDate, value);
            }
        }
        public static string LastRestoreDatabaseFileName
        {
            // Stores the file name as given. The empty default means no restore has been recorded
            // yet.
            get { return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "LastRestoreDatabaseFileName", "", true).ToString(); }
            set { RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "LastRestoreDatabaseFileName", value); }
        }
        /// <summary>
        /// Abilita aggiornamento tooltip promemoria
        /// </summary>
        public static bool AbilitaAggiornamentoPromemoria
        {
            get
            {
                // Defaults to "1", so automatic refresh of reminders is on until "0" is stored.
                string retView = RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "PromemoriaAttivitaAutoRefresh", "1", true).ToString();
                if (retView.Equals("1")){ return true; }else{return false;}
            }
            set
            {
                if (value) {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "PromemoriaAttivitaAutoRefresh", "1");
                }
                else{
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "PromemoriaAttivitaAutoRefresh", "0");
                }
            }
        }
        /// <summary>
        /// Forza la visualizzazione delle scadenze come scheda singola
        /// </summary>
        public static bool ScadenzarioAttivitaSchedeSingole
        {
            get
            {
                // Defaults to "0", so the deadlines open in the normal layout until "1" is stored.
                string retView = RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "ScadenzarioAttivitaSchedeSingole", "0", true).ToString();
                if (retView.Equals("1")){ return true; }else{ return false; }
            }
            set
            {
                if (value){RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "ScadenzarioAttivitaSchedeSingole", "1");}
                else{RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "ScadenzarioAttivitaSchedeSingole", "0");}
            }
        }

        public static string InstallationPathOnEveryUser
        {
            // Reads and writes the same entry as InstallationPath: group "Information", key
            // "InstallPath", application name RegkeyApp. Trim removes surrounding blanks on read
            // only; the setter stores the text untrimmed, through saveSettings directly.
            get { return getSetting(RegistryApplicationSettings.RegkeyApp, "Information", "InstallPath", "", true).ToString().Trim(); }
            set { RegistryApplicationSettings.saveSettings(RegistryApplicationSettings.RegkeyApp, "Information", "InstallPath", value); }
        }
        
        public static string InstallationPath
        {
            get { return getSetting(RegistryApplicationSettings.RegkeyApp, "Information", "InstallPath", "", true).ToString().Trim(); }
            set { RegistryApplicationSettings.saveSettings(RegistryApplicationSettings.RegkeyApp, "Information", "InstallPath", value); }
        }
        /// <summary>
        /// Also in group "Information", but under the default application name _regkeyapp rather
        /// than RegkeyApp. The default is "1".
        /// </summary>
        public static string DBUnificato
        {
            get { return getSetting("Information", "DBUnificato", "1", true).ToString(); }
            set { RegistryApplicationSettings.saveSetting("Information", "DBUnificato", value); }
        }       
        /// <summary>
        /// variabile contenente il path generale dell'Applicazione
        /// </summary>
        public static  string pathApplicazione
        {
            // The key is "startPath", with a lowercase s because it comes from the enum member
            // name. The setter calls ToString on RegkeyApp, which is already a string, so both
            // sides pass the same application name.
            get {return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Path.ToString(), RegistryApplicationSettings.KeyReg.startPath.ToString(), "", true).ToString(); }
            set {RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.RegkeyApp.ToString(), RegistryApplicationSettings.GroupReg.Path.ToString(), RegistryApplicationSettings.KeyReg.startPath.ToString(),value); }
        }
        
        public static string pathLiveUpdate 
        {
            // Same construction as pathApplicazione, with key "LIVEUpdatePath" in group "Path".
            get { return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Path.ToString(), RegistryApplicationSettings.KeyReg.LIVEUpdatePath.ToString(), "", true).ToString(); }
            set { RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.RegkeyApp.ToString(), RegistryApplicationSettings.GroupReg.Path.ToString(), RegistryApplicationSettings.KeyReg.LIVEUpdatePath.ToString(), value); }
        }
        /// <summary>
        /// variabile contenente il path comune fpfilet
        /// </summary>
        public static string pathComune
        {
            // The key is "ServerPath" in group "Path" under RegkeyApp. An empty default means a
            // missing entry reads as "".
            get { return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Path.ToString(), RegistryApplicationSettings.KeyReg.ServerPath.ToString(), "", true).ToString(); }
            set { RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Path.ToString(), RegistryApplicationSettings.KeyReg.ServerPath.ToString(), value); }
        }
        public static string PathWINRar
        {
            // A literal key "PathWINRar" in group "Path", without an enum member.
            get { return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Path.ToString(), "PathWINRar", "",true).ToString(); }
            set { RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Path.ToString(), "PathWINRar", value); }
        }
        /// <summary>
        /// Variabile contenente il tempo di refesh per la pianificazione (rileggi)
        /// </summary>
        public static int PromemoriaAttivitaInterval
        {
            // int.Parse is not wrapped in a try, so non-numeric stored text throws FormatException
            // to the caller. The default "30" parses to 30.
            get { return int.Parse(RegistryApplicationSettings.getSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.PromemTimeInterv.ToString(), "30", true).ToString()); }
            set { RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.RegkeyApp, RegistryApplicationSettings.GroupReg.Generale.ToString(), RegistryApplicationSettings.KeyReg.PromemTimeInterv.ToString(), value.ToString()); }
        }
        #region METODI

        /// <summary>
        /// The saveSetting overloads only normalise their arguments. Enum groups and keys become
        /// their member names, so GroupReg.Path and "Path" are the same group. Overloads without an
        /// AppName use _regkeyapp. This overload passes value on unchanged; the others call
        /// value.ToString() first, which throws on null.
        /// </summary>
        public static void saveSetting(string AppName, string group, string KeyName, object value)
        {
            saveSettings(AppName,group.ToString(), KeyName.ToString(), value);
        }
        public static void saveSetting(string group, string KeyName, object value)
        {
            saveSettings(RegistryApplicationSettings._regkeyapp, group.ToString(), KeyName.ToString(), value.ToString());
        }      
        public static void saveSetting(string AppName, RegistryApplicationSettings.GroupReg group, RegistryApplicationSettings.KeyReg KeyName, object value)
        {
            saveSettings(AppName,group.ToString(), KeyName.ToString(), value.ToString());
        }
        public static void saveSetting(RegistryApplicationSettings.GroupReg group, RegistryApplicationSettings.KeyReg KeyName, object value)
        {
            saveSettings(RegistryApplicationSettings._regkeyapp, group.ToString(), KeyName.ToString(), value.ToString());
        }
        public static void saveSetting(RegistryApplicationSettings.GroupReg group, string KeyName, object value)
        {
            saveSettings(RegistryApplicationSettings._regkeyapp, group.ToString(), KeyName.ToString(), value.ToString());
        }
        /// <summary>
        /// The single point where writes reach the store, with the value turned into text. A bool
        /// passed directly would be stored as "True", which the flag getters, testing for "1", read
        /// as false; the flag setters therefore write "1" and "0" explicitly.
        /// </summary>
        private static void saveSettings(string AppName, string group, string KeyName, object value)
        {
            fileRegSys.SetRegistryValue(AppName, group, KeyName, value.ToString());
        }
        /// <summary>
        /// Every getSetting overload ends in the five-argument version. Missing pieces are filled
        /// in: _regkeyapp as the application name, "" as the default, and creation requested, while
        /// enum arguments become their member names.
        /// </summary>
        public static object getSetting(string group, string KeyName, string defaultValue, bool createIfNotExist)
        {
            return getSetting(RegistryApplicationSettings._regkeyapp,group.ToString(), KeyName.ToString(), defaultValue, createIfNotExist);
        }
        public static object getSetting(RegistryApplicationSettings.GroupReg group, string KeyName, string defaultValue, bool createIfNotExist)
        {
            return getSetting(RegistryApplicationSettings._regkeyapp, group.ToString(), KeyName.ToString(), defaultValue,createIfNotExist);
        }
        public static object getSetting(string group, string KeyName)
        {
            return getSetting(RegistryApplicationSettings._regkeyapp, group.ToString(), KeyName.ToString(), "", true);
        }
        public static object getSetting(RegistryApplicationSettings.GroupReg group, string KeyName)
        {
            return getSetting(RegistryApplicationSettings._regkeyapp, group.ToString(), KeyName.ToString(), "", true);
        }
        public static object getSetting(RegistryApplicationSettings.GroupReg group, RegistryApplicationSettings.KeyReg KeyName)
        {
            return getSetting(RegistryApplicationSettings._regkeyapp, group.ToString(), KeyName.ToString(),"",true);
        }
        public static object getSetting(string AppName, RegistryApplicationSettings.GroupReg group, RegistryApplicationSettings.KeyReg KeyName)
        {
            return getSetting(AppName, group.ToString(), KeyName.ToString(),"",true);
        }
        public static object getSetting(string AppName, RegistryApplicationSettings.GroupReg group, RegistryApplicationSettings.KeyReg KeyName,string defaultvalue)
        {
            return getSetting(AppName, group.ToString(), KeyName.ToString(), defaultvalue,true);
        }
        public static object getSetting(string AppName, RegistryApplicationSettings.GroupReg group, RegistryApplicationSettings.KeyReg KeyName, string defaultvalue,bool createIfNotExist)
        {
            return getSetting(AppName, group.ToString(), KeyName.ToString(), defaultvalue,createIfNotExist);
        }
        public static object getSetting(RegistryApplicationSettings.GroupReg group, RegistryApplicationSettings.KeyReg KeyName, string defaultValue)
        {
            return getSetting(RegistryApplicationSettings._regkeyapp, group.ToString(), KeyName.ToString(), defaultValue,true);
        }
        public static object getSetting(RegistryApplicationSettings.GroupReg group, RegistryApplicationSettings.KeyReg KeyName, string defaultValue, bool createIfnotexixt)
        {
            return getSetting(RegistryApplicationSettings._regkeyapp, group.ToString(), KeyName.ToString(), defaultValue, createIfnotexixt);
        }
        /// <summary>
        /// Reads from group "GroupListViewItem" under the caller's key, with default "0". The value
        /// is the ";"-joined text written by SetGroupListViewParam.
        /// </summary>
        public static string GetGroupListViewParam(string KeyName)
        {
            
            return RegistryApplicationSettings.getSetting(RegistryApplicationSettings._regkeyapp, RegistryApplicationSettings.GroupReg.GroupListViewItem.ToString(), KeyName,"0", true).ToString();
        }
        /// <summary>
        /// Joins the items with ";". {"A","B"} builds "A;B;" and the trailing separator is removed,
        /// giving "A;B". An empty array gives "". A null element throws NullReferenceException from
        /// ToString.
        /// </summary>
        public static void SetGroupListViewParam(string KeyName, string[] valuelist)
        {
            string stringValue = "";
            for (int i = 0; i < valuelist.Length;i++ )
            {
                stringValue += valuelist[i].ToString() + ";";
            }
            // Only one trailing ";" is removed. If the last item itself ends in ";", such as
            // {"A;"}, the result is "A;", keeping that item's own separator.
            if (stringValue.EndsWith(";"))
            {
                stringValue = stringValue.Remove(stringValue.Length - 1, 1);
            }
            saveSetting(RegistryApplicationSettings.GroupReg.GroupListViewItem,KeyName, stringValue);
        }
        /// <summary>
        /// Central read. Any exception from the store is caught. If creation was requested, the
        /// default is then written through the four-string saveSetting, and the default is
        /// returned.
        /// </summary>
        public static object getSetting(string AppName, string group, string KeyName, string Defaultvalue, bool createIfNotExist)
        {
            try
            {
                return fileRegSys.GetRegistryValue(AppName, group, KeyName, Defaultvalue, createIfNotExist);
            }
            catch (Exception) 
            {
                // This save runs inside the catch block, so if it throws too, that exception
                // leaves getSetting.
                if (createIfNotExist){RegistryApplicationSettings.saveSetting(AppName, group, KeyName, Defaultvalue);}
                return Defaultvalue; 
            }
        }

        /// <summary>
        /// Ottiene un valore di setting per le configurazioni personalizzabili da file di configurazione
        /// </summary>
        public static string GetAnagraphicListSettingValue(string KeyComponent, string KeyName, string DefaultValue)
        {
            // KeyComponent is used directly as the group name, so any text can form its own group
            // here, outside the GroupReg list.
            return RegistryApplicationSettings.getSetting(RegistryApplicationSettings._regkeyapp, KeyComponent, KeyName, DefaultValue, true).ToString();
        }
        /// <summary>
        /// Setta un valore di setting per le configurazioni personalizzabili da file di configurazione
        /// </summary>
        public static void SaveAnagraphicListSettingValue(string KeyComponent, string KeyName, string Value)
        {
            // Calls saveSettings directly, with the same destination that getSetting reads from in
            // GetAnagraphicListSettingValue.
            RegistryApplicationSettings.saveSettings(RegistryApplicationSettings._regkeyapp, KeyComponent, KeyName, Value);
        }
        
        //situazioneOrdini
        public static string SituazioneOrdiniFiltroDate
        {
            get
            {
                // The key is the enum name "SituazioneOrdiniFiltroDate" in group "FiltroDate".
                // Unlike the other range filters, its default is "" rather than a year range.
                return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, RegistryApplicationSettings.KeyReg.SituazioneOrdiniFiltroDate, "", true).ToString();
            }
            set
            {

                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, RegistryApplicationSettings.KeyReg.SituazioneOrdiniFiltroDate, value);
            }

        }
        /// <summary>
        /// Visualizza i numeri delle settimane sui calendari di reparto
        /// </summary>
        public static bool VisualizzaNumeriSettimanaSuCalendarioReparto
        {
            get
            {
                // Defaults to "0", so week numbers stay hidden until "1" is stored.
                string retValue = RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "VisNumSettOnCalendRep", "0", true).ToString();
                if (retValue.Equals("1"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "VisNumSettOnCalendRep", "1");
                }
                else
                {
                    RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "VisNumSettOnCalendRep", "0");
                }
            }
        }
        /// <summary>
        /// Memorizza la dimensiome massima del log dell'applciaizone
        /// </summary>
        public static int LogFolderMaxDimension
        {
            get
            {
                // 15000 is both the stored default and the fallback for text that int.Parse
                // rejects, because the catch leaves this value in place.
                int retValue = 15000;
                try
                {
                    retValue = int.Parse(getSetting(RegistryApplicationSettings.GroupReg.Generale, "LogFolderMaxDimension", "15000", true).ToString());
                }
                catch (Exception) { }
                return retValue;
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "LogFolderMaxDimension", value.ToString());
            }
        }
        /// <summary>
        /// memorizzazione del path impostato per i dxf
        /// </summary>
        public static string PathBMP
        {
            // The key is "PathFigureBMP" in group "Path". The value is stored and returned as raw
            // text.
            get { return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Path, "PathFigureBMP", "", true).ToString(); }
            set { RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Path, "PathFigureBMP", value); }
        }
        /// <summary>
        /// memorizza lo stato dell'ultimo plugin selezionato in anagcliFou
        /// </summary>
        public static string LastPluginSelected
        {
            get
            {
                // Kept in group "ImpostazioniPlugins" under the enum key "LastPluginSelected". An
                // empty default means no plugin is recorded.
                string retValue = RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.ImpostazioniPlugins, RegistryApplicationSettings.KeyReg.LastPluginSelected, "", true).ToString();
                return retValue;
            }
            set 
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.ImpostazioniPlugins, RegistryApplicationSettings.KeyReg.LastPluginSelected, value);
            }
        }
        /// <summary>
        /// mostare logo superiore nell'immagine di report
        /// </summary>
        public static string ReportCR11_ShowLogoSup 
        { 
            get 
            { 
                // The literal group "Report" equals GroupReg.Report.ToString(), so these entries
                // sit with the XtraReportLavori settings. The default is the text "6"; ShowLogoInf
                // below defaults to "1". Both are stored and returned as strings.
                string retValue = RegistryApplicationSettings.getSetting("Report","ShowLogoSup","6" ,true).ToString(); 
                return retValue; 
            } 
            set 
            { 
                RegistryApplicationSettings.saveSetting("Report","ShowLogoSup", value); 
            } 
        }
        /// <summary>
        /// mostare logo inferiore nell'immagine di report
        /// </summary>
        public static string ReportCR11_ShowLogoInf 
        { 
            get 
            { 
                string retValue = RegistryApplicationSettings.getSetting("Report","ShowLogoInf","1" ,true).ToString(); 
                return retValue; 
            } 
            set 
            { 
                RegistryApplicationSettings.saveSetting("Report","ShowLogoInf", value); 
            } 
        }

        public static string LastPluginOrdiniFornSelected
        {
            get
            {
                // Same group as LastPluginSelected, under its own enum key, so the two plugin
                // choices are remembered separately.
                string retValue = RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.ImpostazioniPlugins, RegistryApplicationSettings.KeyReg.LastPluginOrdiniFornSelected, "", true).ToString();
                return retValue;
            }
            set
            {
                RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.ImpostazioniPlugins, RegistryApplicationSettings.KeyReg.LastPluginOrdiniFornSelected, value);
            }
        }

        /// <summary>
        /// Rimuove la chiave di Registro indicata.
        /// </summary>
        /// <param name="pathRegistry">Path chiave di Registro da eliminare</param>
        public static void RemoveRegistryKey(string pathRegistry)
        {
            try
            {
                // Removes the whole subtree at SOFTWARE\VB and VBA Program
                // Settings\<_regkeyapp>\<pathRegistry> under HKEY_CURRENT_USER. A missing key
                // makes DeleteSubKeyTree throw ArgumentException, which is swallowed, so the call
                // has no effect.
                Registry.CurrentUser.DeleteSubKeyTree(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp + "\\" + pathRegistry);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Controlla se la configurazione delle treelist di registro sono vuote... se lo sono si eliminano
        /// </summary>
        public static void ControllaImpostazioneTreeList(string pathRegistry)
        {
            try
            {
                // Starts as true. The checks below set it to false when the Columns key is missing
                // or has child keys. If opening that key throws, it stays true and the delete
                // still runs.
                bool vuoto = true;
                try
                {
                    //Vedo se ci sono le sottochiavi della treelistdata su registro
                    RegistryKey verifichiaTreelist = Registry.CurrentUser.OpenSubKey(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp + "\\" + pathRegistry + "\\TreeListData\\Columns");
                    // The form's key is deleted only when pathRegistry\TreeListData\Columns exists
                    // and has no child keys. A missing Columns key sets vuoto to false, so that
                    // form's key is kept.
                    if (verifichiaTreelist != null)
                    {
                        if (verifichiaTreelist.SubKeyCount > 0)
                        {
                            vuoto = false;
                        }
                    }
                    else
                    {
                        vuoto = false;
                    }
                }
                catch (Exception) { }
                //elimino la sottochiave su registro
                if (vuoto)
                {
                    //elimino la sotto chiave su regitro - non contiene voci
                    Registry.CurrentUser.DeleteSubKeyTree(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp + "\\" + pathRegistry);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Rimuove tutte le voci delle treelist in tutte le maschere
        /// </summary>
        public static void RimuoviVociTreeList()
        {
            /****************************************************/
            //Pulizia file system 
            /****************************************************/
            try
            {
                // The class-level cleanup runs in its own try, so the registry pass below still
                // runs if it fails.
                FileRegistrySettingsCollection.CleanControlSettingsFolder();
            }
            catch (Exception) { }

            try
            {
                RegistryKey subKey;
                //Apro sottochiave di registro applicazione
                RegistryKey mainKey = Registry.CurrentUser.OpenSubKey(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp);

                // If the application key is missing, nothing is removed.
                if (mainKey != null)
                {
                    List<String> chiaviDaRimuovere = new List<string>();
                    chiaviDaRimuovere.Clear();

                    //Genero elenco a tutti i sottonodi dell'appliuazione (stanno sulla root - di solito i nomi delle maschere)
                    string[] chiavi = mainKey.GetSubKeyNames();
                    for (int i = 0; i < chiavi.Length; i++)
                    {
                        String chiave = chiavi[i];
                        // Each direct child of the application key is reopened by full path. A key
                        // deleted in the meantime returns null and is skipped.
                        subKey = Registry.CurrentUser.OpenSubKey(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp + "\\" + chiave);
                        if (subKey != null)
                        {
                            string[] vociTreeList = subKey.GetSubKeyNames();
                            for (int y = 0; y < vociTreeList.Length; y++)
                            {
                                string vocetreelist = vociTreeList[y];
                                string v = vocetreelist.ToUpper();
                                // Upper-casing makes the match case-insensitive. Only names
                                // exactly "TREELISTSTYLE", "CUSTOMCOLUMNWIDT" or "VIEWDATA" in any
                                // case are collected; a key named "CustomColumnWidth" does not
                                // match.
                                switch (v)
                                {
                                    case "TREELISTSTYLE":
                                    case "CUSTOMCOLUMNWIDT":
                                    // The path is stored upper-cased, for example
                                    // "ANAGLAVORI\VIEWDATA". Registry key names are
                                    // case-insensitive, so the later delete still finds the key.
                                    case "VIEWDATA": if (!chiaviDaRimuovere.Contains(Convert.ToString(chiave + "\\" + vocetreelist).ToUpper()))
                                        {
                                            chiaviDaRimuovere.Add(Convert.ToString(chiave + "\\" + vocetreelist).ToUpper());
                                        }
                                        break;
                                    default: break;
                                };
                            }
                        }
                    }

                    if (chiaviDaRimuovere.Count > 0)
                    {
                        // Deletion runs only after the scan is finished. Each delete has its own
                        // try, so one failure does not stop the rest.
                        foreach (string item in chiaviDaRimuovere)
                        {
                            try
                            {
                                Registry.CurrentUser.DeleteSubKeyTree(RegistryApplicationSettings._subKeyName + RegistryApplicationSettings._regkeyapp + "\\" + item);
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
            catch (Exception) { }
        }
        public static bool EsportaConfigurazioneRegistro(string pathFile)
        {
            bool retValue = true;
            try
            {
            }
            catch (Exception) { }
            return retValue;
        }
        #endregion
      #region XtraReportLavori

      /// <summary>
      /// Also bound to the fixed "TeltaDor2005" key, independent of the current company.
      /// </summary>
      public static string PrelievoArticoliDaDocDateFilter
      {
          get
          {
              // The group "FiltroDate" and key "FormDocPre" match the names of GroupReg.FiltroDate
              // and KeyReg.FormDocPre, but sit under the fixed application name, not _regkeyapp.
              return RegistryApplicationSettings.getSetting("TeltaDor2005", "FiltroDate", "FormDocPre", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting("TeltaDor2005", "FiltroDate", "FormDocPre", value);
          }
      }

      public static string StampeLavoriDataLav
      {
          get
          {
              // Defaults to the literal "ALL". StampeLavoriDataConsProg and StampeLavoriDataCons
              // below use the same default, each under its own key in group "FiltroDate".
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "StampeLavoriDataLav", "ALL", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "StampeLavoriDataLav", value.ToString());
          }
      }

      public static string StampeLavoriDataConsProg
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "StampeLavoriDataConsProg", "ALL", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "StampeLavoriDataConsProg", value.ToString());
          }
      }


      public static string StampeLavoriDataCons
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "StampeLavoriDataCons", "ALL", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "StampeLavoriDataCons", value.ToString());
          }
      }

      public static string RiepilogoProvvigioniTipoDocActive
      {
          get
          {
              // Empty by default. The value is free text, so the format of the list of document
              // types is up to the caller.
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "RiepilogoProvvigioniTipoDocActive", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "RiepilogoProvvigioniTipoDocActive", value.ToString());
          }
      }

      public static string RiepilogoProvvigioniStatoDocActive
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Generale, "RiepilogoProvvigioniStatoDocActive", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Generale, "RiepilogoProvvigioniStatoDocActive", value.ToString());
          }
      }

      public static bool XtraReportLavori_ShowAnagrafica
      {
          get
          {
              // The XtraReportLavori flags all live in group "Report", default to "0", and read as
              // true only for "1".
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ShowAnagrafica", "0", true).ToString().Equals("1");
          }
          set
          {
              if (value)
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ShowAnagrafica", "1");
              }
              else
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ShowAnagrafica", "0");
              }
          }
      }

      public static bool XtraReportLavori_PrintAnagraficaOnNewPage
      {
          get
          {
              // Only "1" enables printing the master data on a new page; the setter writes only
              // "1" or "0".
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintAnagraficaOnNewPage", "0", true).ToString().Equals("1");
          }
          set
          {
              if (value)
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintAnagraficaOnNewPage", "1");
              }
              else
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintAnagraficaOnNewPage", "0");
              }
          }
      }


      public static bool XtraReportLavori_ShowArticoli
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ShowArticoli", "0", true).ToString().Equals("1");
          }
          set
          {
              if (value)
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ShowArticoli", "1");
              }
              else
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ShowArticoli", "0");
              }
          }
      }

      public static bool XtraReportLavori_PrintArticoliOnNewPage
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintArticoliOnNewPage", "0", true).ToString().Equals("1");
          }
          set
          {
              if (value)
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintArticoliOnNewPage", "1");
              }
              else
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintArticoliOnNewPage", "0");
              }
          }
      }

      public static string XtraReportLavori_GroupByArticoli
      {
          get
          {
              // Grouping is stored as free text, "" by default. Nothing here checks it against the
              // report's columns.
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_GroupByArticoli", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_GroupByArticoli", value.ToString());
          }
      }

      public static bool XtraReportLavori_PrintGroupByArticoliOnNewPage
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintGroupByArticoliOnNewPage", "0", true).ToString().Equals("1");
          }
          set
          {
              if (value)
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintGroupByArticoliOnNewPage", "1");
              }
              else
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintGroupByArticoliOnNewPage", "0");
              }
          }
      }

      public static string XtraReportLavori_ArticoliDinamicColumn
      {
          get
          {
              // Holds the caller's column list as raw text. An empty default means no dynamic
              // columns.
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ArticoliDinamicColumn", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ArticoliDinamicColumn", value.ToString());
          }
      }

      public static bool XtraReportLavori_ShowFabbisogni
      {
          get
          {
              // Same flag pattern as XtraReportLavori_ShowArticoli, under its own key, so the
              // materials section is switched independently.
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ShowFabbisogni", "0", true).ToString().Equals("1");
          }
          set
          {
              if (value)
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ShowFabbisogni", "1");
              }
              else
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_ShowFabbisogni", "0");
              }
          }
      }

      public static bool XtraReportLavori_PrintFabbisogniOnNewPage
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintFabbisogniOnNewPage", "0", true).ToString().Equals("1");
          }
          set
          {
              if (value)
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintFabbisogniOnNewPage", "1");
              }
              else
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintFabbisogniOnNewPage", "0");
              }
          }
      }


      public static string XtraReportLavori_GroupByFabbisogni
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_GroupByFabbisogni", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_GroupByFabbisogni", value.ToString());
          }
      }

      public static bool XtraReportLavori_PrintGroupByFabbisogniOnNewPage
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintGroupByFabbisogniOnNewPage", "0", true).ToString().Equals("1");
          }
          set
          {
              if (value)
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintGroupByFabbisogniOnNewPage", "1");
              }
              else
              {
                  RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_PrintGroupByFabbisogniOnNewPage", "0");
              }
          }
      }

      public static string XtraReportLavori_FabbisogniDinamicColumn
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_FabbisogniDinamicColumn", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_FabbisogniDinamicColumn", value.ToString());
          }
      }


      public static string XtraReportLavori_DataLavoro
      {
          get
          {
              // The date filters of this report default to "ALL" and are kept in group
              // "FiltroDate", not "Report".
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "XtraReportLavori_DataLavoro", "ALL", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "XtraReportLavori_DataLavoro", value.ToString());
          }
      }

      public static string XtraReportLavori_DataConsProg
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "XtraReportLavori_DataConsProg", "ALL", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "XtraReportLavori_DataConsProg", value.ToString());
          }
      }

      public static string XtraReportLavori_DataConsArticolo
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "XtraReportLavori_DataConsArticolo", "ALL", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.FiltroDate, "XtraReportLavori_DataConsArticolo", value.ToString());
          }
      }


      public static string XtraReportLavori_TipoLavoro
      {
          get
          {
              // The text filters from here to XtraReportLavori_StatoFabbisogno are stored under
              // group "Report" with an empty default and returned unparsed.
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_TipoLavoro", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_TipoLavoro", value.ToString());
          }
      }

      public static string XtraReportLavori_StatiLavoro
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_StatiLavoro", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_StatiLavoro", value.ToString());
          }
      }

      public static string XtraReportLavori_Fornitore
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_Fornitore", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_Fornitore", value.ToString());
          }
      }

      public static string XtraReportLavori_Categoria
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_Categoria", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_Categoria", value.ToString());
          }
      }

      public static string XtraReportLavori_Classe
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_Classe", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_Classe", value.ToString());
          }
      }

      public static string XtraReportLavori_Serie
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_Serie", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_Serie", value.ToString());
          }
      }

      public static string XtraReportLavori_StatoFabbisogno
      {
          get
          {
              return RegistryApplicationSettings.getSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_StatoFabbisogno", "", true).ToString();
          }
          set
          {
              RegistryApplicationSettings.saveSetting(RegistryApplicationSettings.GroupReg.Report, "XtraReportLavori_StatoFabbisogno", value.ToString());
          }
      }
      #endregion

      /// <summary>
      /// Configurazioni generale di registro
      /// </summary>
      public enum KeyReg
      {
          /// <summary>
          /// Member names are the stored key names, through ToString. Renaming a member changes its
          /// key and hides values saved under the old name. Numbering starts at 1, but the numbers
          /// are never stored.
          /// </summary>
          LavDTInFi = 1,
          ScadenzAtt,
          FieldListLavoriAtt,
          FieldListScadenzAtt,
          /// <summary>
          /// The explicit 4 gives Browser the same value as FieldListScadenzAtt. The two compare
          /// equal, and ToString on that value is not specified by .NET to return either one of the
          /// names in particular, so they do not act as separate keys.
          /// </summary>
          Browser = 4, 
          /// <summary>
          /// Numbering continues from Browser, so DescrizioneBottoni is 5 and the following members
          /// rise by one each from there.
          /// </summary>
          DescrizioneBottoni, 
          PannelloNavigazione, 
          PromemTimeInterv,
          splitAttivita,
          MRPSETT , 
          ServerPath , 
          startPath , 
          OPMAGDTINFI, 
          FormDocPre,
          EtcXOffset, 
          EtcYOffset, 
          NCharRow, 
          NCharIndent , 
          PrntName ,
          BordXOff , 
          BordYOff , 
          BordDimX , 
          BordDimY , 
          DimPenBord , 
          MostraBordo,
          NumrowForFiled,
          ShowDettagli,
         /// <summary>
         /// These names match the literal keys "ShowLogoInf" and "ShowLogoSup" used by the
         /// ReportCR11 properties, which pass the strings directly.
         /// </summary>
         ShowLogoInf,
         ShowLogoSup,
         NomeDB, 
         AddAttVisualStyle,
          CONSDTINFI,
          ORDFORNDATAINFI,
          LUOGO,
          SCADPAGDTINFI,
          LSTFRMOPENMODALITY,
          GestMLStepper,
          GestMLConfrparam,
          TreeViewBackColor,
          ListViewBackColor,
          ListViewColumnOrderBackColor,
          AnagCliForDocContabInterval,
          ShowPersonalBCKGRNDImage,
          PositionOfLogoOnPersonalImage,
          DocListDTINFI,
          ID,
          BCKImageFile,
          LIVEUpdatePath,
          LIVEUpdateEnabledState,
          LIVEUpdateLastPakageDate,
          SituazioneOrdiniFiltroDate,
          LastPluginSelected,
          LastPluginOrdiniFornSelected
      };

      /// <summary>
      /// Raggruppamenti di configurazioni per macrocategorie
      /// </summary>
      public enum GroupReg
      {
          /// <summary>
          /// Member names are the stored group names. The string overloads reach the same groups
          /// with the same text, so "Generale" and GroupReg.Generale are equivalent.
          /// </summary>
          FiltroDate = 1,
          GanttOptions,
          Generale,
          Path,
          Ambientale,
          Report,
          GroupListViewItem,
          ScadenzarioAttivita,
          /// <summary>
          /// The last member, used only by the plugin selection settings.
          /// </summary>
          ImpostazioniPlugins
          
      };

    }
}
