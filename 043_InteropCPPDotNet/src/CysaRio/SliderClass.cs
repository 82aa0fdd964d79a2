/*
 * Runs a slider wizard for a COM caller and passes its settings back and forth. The caller stores
 * a configuration with SetSliderConfigurationStruct, runs StartWizard, then reads the result back
 * with GetSliderConfigurationStruct. The configuration is held in m_SliderStruct between calls,
 * while the wizard works on a separate SliderStruct in _SldStruct. StartWizard fills that
 * structure from the configuration and passes it by reference, so the wizard can change or replace
 * it. The getter rebuilds the outgoing struct from _SldStruct, packs the per-sash TYPE_SC values
 * and the _HTYPE selection into the first parameter element, and encodes the layout as
 * SliderSetupChanges text. The constructor and the three working methods log and swallow
 * exceptions, so a failure shows up only as a zero wizard result or a partly updated struct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using CysaRio.Model;
using CysaRio.BO.Util;
using Interop_CPP_DotNet.CysaRio;

namespace Interop_CPP_DotNet.CysaRio
{
    //---------------------------------------------------------------------------
    // Persistence C++ Structs
    //---------------------------------------------------------------------------

    [ComVisible(true)]
    public interface ISliderClass
    {
        /// <summary>
        /// Callers are expected to call the setter, then StartWizard, then the getter, because the
        /// wizard reads what the setter stored and the getter reads what the wizard left behind.
        /// </summary>
        void SetSliderConfigurationStruct(short NumBinari, short TypeScorr, SliderConfigurationStruct InSliderConf, bool SighInt);

        SliderConfigurationStruct GetSliderConfigurationStruct();

        void InsertPRM(PRMStruct InPrmStruct);

        int StartWizard();
    }

    /// <summary>
    /// A named parameter set in which VarName and VarValue are parallel arrays, so entry i of one
    /// pairs with entry i of the other; the getter sets VarNumber to their length.
    /// </summary>
    [ComVisible(true)]
    public struct PRMStruct
    {
        public string Name;

        public short VarNumber;

        public string[] VarName;

        public double[] VarValue;
    }

    [ComVisible(true)]
    public struct SliderConfigurationStruct
    {
        /// <summary>
        /// A value of 1 selects the modify path in StartWizard and the B prefix in the setup
        /// string; any other value is treated as a new entity.
        /// </summary>
        public short Modified;

        /// <summary>
        /// The setup string is built only for counts from 1 to 20; the getter reports -1 when no
        /// wizard structure exists.
        /// </summary>
        public int SashesNumber;

        public short[]   SashPosition;

        public short AutoSormonti;

        public short AutoRiporti;

        public short SliderNumBinary;

        public short SliderType;

        public double[]  SashDim;

        public string[]  SashFormula;

        public short[]   MainSashIndexComp;

        public string HND;

        public string LCK;

        public string CustomHND;

        public string SliderSetupChanges;

        public string[]  IRDFiles;

        public int PRMNumber;

        /// <summary>
        /// When marshalled to unmanaged code, this array is laid out inline with exactly 20
        /// elements, which is why the getter always allocates 20 entries and blanks the 19 after
        /// the first.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20, ArraySubType = UnmanagedType.Struct)]

        public PRMStruct[] PRMElems;

        public string[]       PRMFiles;
    }

    //*****************************************************************************
    // CLASSE PER LA GESTIONE DELLO SCORREVOLE
    //*****************************************************************************
    [ComVisible(true)]
    public class SliderClass : ISliderClass
    {
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(String Section, String Key, String Default, StringBuilder RetVal, int Size, String FilePath);
        
        /// <summary>
        /// The wizard's working structure: StartWizard fills it and passes it by reference, and the
        /// getter treats null here as meaning there is no wizard result, returning sample defaults.
        /// </summary>
        private SliderStruct       _SldStruct;

        public short NumBinari;

        public short TypeScorr;

        public SliderConfigurationStruct m_SliderStruct;

        public bool SighInt;

        private UtilStartWizard _utilstartWizard;

        /// <summary>
        /// Sets the defaults of one sash, TypeScorr 1 and no arrays; exceptions are logged and not
        /// rethrown, so a failed init can leave _SldStruct or the wizard helper null.
        /// </summary>
        public SliderClass()
        {
            try
            {
                FppLogManager.LogManager.InitLog("SliderClass");

                NumBinari   = 0;
                TypeScorr   = 1;
                m_SliderStruct.Modified = 0;
                m_SliderStruct.SashesNumber = 1;
                m_SliderStruct.SashPosition = null;
                m_SliderStruct.AutoSormonti = 0;
                m_SliderStruct.AutoRiporti = 0;
                m_SliderStruct.SliderNumBinary = 0;
                m_SliderStruct.SliderType = 0;
                m_SliderStruct.SashDim = null;
                m_SliderStruct.SashFormula = null;
                m_SliderStruct.MainSashIndexComp = null;
                m_SliderStruct.HND = "";
                m_SliderStruct.LCK = "";
                m_SliderStruct.CustomHND = "";
                m_SliderStruct.SliderSetupChanges = "";
                m_SliderStruct.IRDFiles = null;
                m_SliderStruct.PRMNumber = 0;
                m_SliderStruct.PRMElems = null;
                _SldStruct = new SliderStruct();
                _utilstartWizard = new UtilStartWizard();
            }
            catch (Exception Ex)
            {
                FppLogManager.LogManager.WriteLogException("SliderClass(): ->" + Ex.ToString());
            }
        }

        public int StartWizard()
        {
            int ret = 0;

            try
            {
                string m_PrmName = string.Empty;
                // Without a first parameter element that carries a name, the wizard is not started
                // and 0 is returned; that name is passed to the wizard as the parameter-set name.
                if (m_SliderStruct.PRMElems == null)
                {
                    return ret;
                }
                if (m_SliderStruct.PRMElems.Length == 0)
                {
                    return ret;
                }
                if (m_SliderStruct.PRMElems[0].Name == null)
                {
                    return ret;
                }
                m_PrmName = m_SliderStruct.PRMElems[0].Name;

                // Modified equal to 1 rebuilds _SldStruct from the stored configuration and calls
                // StartModify; any other value keeps the existing _SldStruct, updates only its
                // sash count and calls Start. Array fields are shared with m_SliderStruct, not
                // copied.
                if (m_SliderStruct.Modified == 1)
                {
                    _SldStruct = new SliderStruct();

                    _SldStruct.SashesNumber = m_SliderStruct.SashesNumber;
                    _SldStruct.Modified = m_SliderStruct.Modified;
                    _SldStruct.SashPosition = m_SliderStruct.SashPosition;
                    _SldStruct.MainSashIndexComp = m_SliderStruct.MainSashIndexComp;
                    _SldStruct.SashDim = m_SliderStruct.SashDim;
                    _SldStruct.SashFormula = m_SliderStruct.SashFormula;
                    _SldStruct.AutoSormonti = m_SliderStruct.AutoSormonti;
                    _SldStruct.HND = m_SliderStruct.HND;
                    _SldStruct.LCK = m_SliderStruct.LCK;
                    _SldStruct.CustomHND = m_SliderStruct.CustomHND;
                    _SldStruct.AutoRiporti = m_SliderStruct.AutoRiporti;
                    _SldStruct.SliderNumBinary = m_SliderStruct.SliderNumBinary;
                    _SldStruct.SliderType = m_SliderStruct.SliderType;
                    _SldStruct.IRDFiles = m_SliderStruct.IRDFiles;
                    _SldStruct.PrmName = m_SliderStruct.PRMElems[0].Name;

                    List<short> ListIndexPrmFiles = new List<short>();
                    // Scans the first element's VarName and reads VarValue at the same index, so
                    // VarValue must be at least as long; a null name throws, and the method then
                    // returns 0 through the catch.
                    for (int i=0; i < m_SliderStruct.PRMElems[0].VarName.Length; i++)
                    {
                        // This is an exact match, and _HTYPE does not contain TYPE_SC, so it never
                        // lands in the index list; if _HTYPE appears twice, the last value wins.
                        if (m_SliderStruct.PRMElems[0].VarName[i].Equals("_HTYPE"))
                        {
                            _SldStruct.SelectedHandleId = m_SliderStruct.PRMElems[0].VarValue[i];
                        }
                        if (m_SliderStruct.PRMElems[0].VarName[i].Contains("TYPE_SC"))
                        {
                            // Each name containing TYPE_SC adds one entry in array order, so
                            // TYPE_SC1 and TYPE_SC2 at indices 0 and 2 with values 3 and 4 give
                            // [3, 4]; Convert.ToInt16 rounds the double and throws
                            // OverflowException outside the short range.
                            ListIndexPrmFiles.Add(Convert.ToInt16(m_SliderStruct.PRMElems[0].VarValue[i]));
                        }
                    }
                    // The getter reads this list back by sash index, so it needs at least
                    // SashesNumber entries.
                    _SldStruct.PRMIndexFiles = ListIndexPrmFiles.ToArray();
                    _SldStruct.PRMFiles = m_SliderStruct.PRMFiles;

                    //è un modifica opera
                    ret = _utilstartWizard.StartModify(TypeScorr, NumBinari, m_PrmName, ref _SldStruct, SighInt);
                }
                else
                {
                    //Nuova entità
                    _SldStruct.SashesNumber = m_SliderStruct.SashesNumber;
                    //CALL WIZARD
                    ret = _utilstartWizard.Start(TypeScorr, NumBinari, m_PrmName, ref _SldStruct, SighInt);

                }
            }
            catch (Exception Ex)
            {
                // Any failure, including one inside the wizard call, leaves ret at 0.
                FppLogManager.LogManager.WriteLogException("StartWizard(): ->" + Ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Stores the caller's choices and copies each configuration field into m_SliderStruct; the
        /// struct itself arrives as a copy, but its arrays are kept by reference, so later changes
        /// a managed caller makes to them show through.
        /// </summary>
        public void SetSliderConfigurationStruct(short NumBinari, short TypeScorr, SliderConfigurationStruct InSliderConf, bool sighint)
        {
            try
            {
                this.NumBinari = NumBinari;
                this.TypeScorr = TypeScorr;
                this.SighInt = sighint;

                    m_SliderStruct.Modified = InSliderConf.Modified;
                    m_SliderStruct.SashesNumber = InSliderConf.SashesNumber;
                    m_SliderStruct.SashPosition = InSliderConf.SashPosition;
                    m_SliderStruct.AutoSormonti = InSliderConf.AutoSormonti;
                    m_SliderStruct.AutoRiporti = InSliderConf.AutoRiporti;
                    m_SliderStruct.SliderNumBinary = InSliderConf.SliderNumBinary;
                    m_SliderStruct.SliderType = InSliderConf.SliderType;
                    m_SliderStruct.SashDim = InSliderConf.SashDim;
                    m_SliderStruct.SashFormula = InSliderConf.SashFormula;
                    m_SliderStruct.MainSashIndexComp = InSliderConf.MainSashIndexComp;
                    m_SliderStruct.HND = InSliderConf.HND;
                    m_SliderStruct.LCK = InSliderConf.LCK;
                    m_SliderStruct.CustomHND = InSliderConf.CustomHND;
                    m_SliderStruct.SliderSetupChanges = InSliderConf.SliderSetupChanges;

                    m_SliderStruct.IRDFiles = InSliderConf.IRDFiles;

                    m_SliderStruct.PRMNumber = InSliderConf.PRMNumber;
                    // A null PRMElems throws here; the catch logs it, the fields set above stay
                    // updated, and PRMElems and PRMFiles keep their earlier values.
                    m_SliderStruct.PRMElems = new PRMStruct[InSliderConf.PRMElems.Length];
                    m_SliderStruct.PRMFiles = new string[InSliderConf.SashesNumber];

                    for(int i=0; i<InSliderConf.PRMElems.Length; i++)
                    {
                        InSliderConf.PRMElems[i]=InSliderConf.PRMElems[i];
                    }

                    m_SliderStruct.PRMElems = InSliderConf.PRMElems;
                    // PRMFiles comes straight from the caller, so its length is whatever was sent,
                    // not SashesNumber.
                    m_SliderStruct.PRMFiles = InSliderConf.PRMFiles;
            }
            catch (Exception Ex)
            {
                FppLogManager.LogManager.WriteLogException("SetSliderConfiguration: ->" + Ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds m_SliderStruct from _SldStruct and returns a copy; Modified and the stored
        /// setup string come from the last setter call, and NumBinari may be raised here. A failure
        /// partway returns whatever had been filled in before it.
        /// </summary>
        public SliderConfigurationStruct GetSliderConfigurationStruct()
        {
            try
            {
                // Reported as 1 because only element 0 of the fresh 20-entry array is filled
                // below.
                m_SliderStruct.PRMNumber = 1;
                m_SliderStruct.PRMElems = new PRMStruct[20];

                int i = 0;

                // With no wizard structure, returns a fixed two-sash sample: positions 0 and 1,
                // empty formulas, index -1, the same data file for both, and one parameter set
                // with two TYPE_SC entries, two CHG_HND entries and _HTYPE 1. SliderSetupChanges
                // is not rebuilt on this path.
                if (_SldStruct == null)
                {
                    m_SliderStruct.SashesNumber = 2;
                    m_SliderStruct.SashPosition = new short[m_SliderStruct.SashesNumber];
                    m_SliderStruct.SashDim = new double[m_SliderStruct.SashesNumber];
                    m_SliderStruct.SashFormula = new string[m_SliderStruct.SashesNumber];
                    m_SliderStruct.MainSashIndexComp = new short[m_SliderStruct.SashesNumber];
                    m_SliderStruct.IRDFiles = new string[m_SliderStruct.SashesNumber];

                    //Posizione ante
                    m_SliderStruct.SashPosition[0] = 0;
                    m_SliderStruct.SashPosition[1] = 1;
                    //Dimensioni
                    m_SliderStruct.SashDim[0] = 0;
                    m_SliderStruct.SashDim[1] = 0;
                    //Formule
                    m_SliderStruct.SashFormula[0] = "";
                    m_SliderStruct.SashFormula[1] = "";
                    //Indici
                    m_SliderStruct.MainSashIndexComp[0] = -1;
                    m_SliderStruct.MainSashIndexComp[1] = -1;
                    m_SliderStruct.IRDFiles[0] = "SCORV-00";
                    m_SliderStruct.IRDFiles[1] = "SCORV-00";
                    m_SliderStruct.AutoSormonti = 1;
                    m_SliderStruct.AutoRiporti = 0;
                    m_SliderStruct.SliderNumBinary = 0;
                    m_SliderStruct.SliderType = 0;
                    m_SliderStruct.HND = "";
                    m_SliderStruct.LCK = "";
                    m_SliderStruct.CustomHND = "";

                    //PRM
                    m_SliderStruct.PRMElems[i].Name = "SX-03";
                    m_SliderStruct.PRMElems[i].VarNumber = 5;
                    m_SliderStruct.PRMElems[i].VarValue = new double[5];
                    m_SliderStruct.PRMElems[i].VarName = new string[5];
                    m_SliderStruct.PRMElems[i].VarValue[0] = 3;
                    m_SliderStruct.PRMElems[i].VarName[0] = "TYPE_SC1";
                    m_SliderStruct.PRMElems[i].VarValue[1] = 0;
                    m_SliderStruct.PRMElems[i].VarName[1] = "CHG_HND1";
                    m_SliderStruct.PRMElems[i].VarValue[2] = 4;
                    m_SliderStruct.PRMElems[i].VarName[2] = "TYPE_SC2";
                    m_SliderStruct.PRMElems[i].VarValue[3] = 0;
                    m_SliderStruct.PRMElems[i].VarName[3] = "CHG_HND2";
                    m_SliderStruct.PRMElems[i].VarValue[4] = 1; //_HTYPE - Primo terminale in opzione.
                    m_SliderStruct.PRMElems[i].VarName[4] = "_HTYPE"; //_HTYPE - Primo terminale in opzione.

                    // The arrays keep two entries, while SashesNumber is reported as -1, outside
                    // the 1 to 20 range that the normal path accepts.
                    m_SliderStruct.SashesNumber = -1;
                    return m_SliderStruct;
                }

                int maxvalue = 0;

                if (_SldStruct != null)
                {
                    m_SliderStruct.SashesNumber = _SldStruct.SashesNumber;
                    m_SliderStruct.SashPosition = new short[m_SliderStruct.SashesNumber];
                    m_SliderStruct.SashDim = new double[m_SliderStruct.SashesNumber];
                    m_SliderStruct.SashFormula = new string[m_SliderStruct.SashesNumber];
                    m_SliderStruct.MainSashIndexComp = new short[m_SliderStruct.SashesNumber];
                    m_SliderStruct.IRDFiles = new string[m_SliderStruct.SashesNumber];
                    m_SliderStruct.PRMFiles = new string[m_SliderStruct.SashesNumber];

                    //Posizione ante
                    m_SliderStruct.SashPosition = _SldStruct.SashPosition;
                    //Indici
                    m_SliderStruct.MainSashIndexComp = _SldStruct.MainSashIndexComp;
                    //Brama
                    m_SliderStruct.AutoSormonti = _SldStruct.AutoSormonti;
                    m_SliderStruct.HND = _SldStruct.HND;
                    m_SliderStruct.LCK = _SldStruct.LCK;
                    m_SliderStruct.CustomHND = _SldStruct.CustomHND;
                    //Compensazione
                    m_SliderStruct.AutoRiporti = _SldStruct.AutoRiporti;
                    m_SliderStruct.SliderNumBinary = _SldStruct.SliderNumBinary;
                    m_SliderStruct.SliderType = _SldStruct.SliderType;
                    //File dati
                    m_SliderStruct.IRDFiles = _SldStruct.IRDFiles;

                    //PRM
                    m_SliderStruct.PRMElems[0].Name = _SldStruct.PrmName;
                    // The count is one TYPE_SC entry per sash, plus a CHG_HND entry and an _HTYPE
                    // entry when SelectedHandleId is positive. Example: 2 sashes and id 1 give 4
                    // entries, TYPE_SC1, TYPE_SC2, CHG_HND1 with value 0, then _HTYPE with value
                    // 1.
                    maxvalue = _SldStruct.SashesNumber;
                    if (_SldStruct.SelectedHandleId > 0)
                        maxvalue = maxvalue + 2;
                    m_SliderStruct.PRMElems[0].VarNumber = (short)maxvalue;
                    m_SliderStruct.PRMElems[0].VarValue = new double[maxvalue];
                    m_SliderStruct.PRMElems[0].VarName = new string[maxvalue];

                    m_SliderStruct.PRMFiles = _SldStruct.PRMFiles;
                    int SASH_NUMBER = _SldStruct.SashesNumber;
                    // Reads PRMIndexFiles by sash index; fewer entries than SashesNumber throw,
                    // and the catch returns the partly built struct.
                    for (i = 0; i < SASH_NUMBER; i++)
                    {
                        m_SliderStruct.PRMElems[0].VarValue[i] = _SldStruct.PRMIndexFiles[i];
                        m_SliderStruct.PRMElems[0].VarName[i] = "TYPE_SC" + (i + 1);
                    }

                    if (_SldStruct.SelectedHandleId > 0)
                    {
                        m_SliderStruct.PRMElems[0].VarValue[maxvalue - 1] = _SldStruct.SelectedHandleId;
                        m_SliderStruct.PRMElems[0].VarName[maxvalue - 1] = "_HTYPE"; 
                        m_SliderStruct.PRMElems[0].VarValue[SASH_NUMBER] = 0;
                        // The CHG_HND suffix is the selected id, not a sash number.
                        m_SliderStruct.PRMElems[0].VarName[SASH_NUMBER] = "CHG_HND" + Convert.ToInt16(_SldStruct.SelectedHandleId); 
                    }
                }

                //Dimensioni e formule
                m_SliderStruct.SashDim = new double[m_SliderStruct.SashesNumber];
                m_SliderStruct.SashFormula = new string[m_SliderStruct.SashesNumber];
                m_SliderStruct.SashDim = _SldStruct.SashDim;
                m_SliderStruct.SashFormula = _SldStruct.SashFormula;

                //i valori non sono validi
                for (i = 1; i < 20; i++)
                {
                    m_SliderStruct.PRMElems[i].Name = "";
                    m_SliderStruct.PRMElems[i].VarNumber = 0;
                    m_SliderStruct.PRMElems[i].VarValue = null;
                    m_SliderStruct.PRMElems[i].VarName = null;
                }

                //i valori non sono validi
                if (m_SliderStruct.SashesNumber <= 0 || m_SliderStruct.SashesNumber > 20)
                {
                    m_SliderStruct.SliderSetupChanges = "";
                    return m_SliderStruct;
                }

                // For a new entity, the track count is raised to at least the sash count, so 3
                // sashes with NumBinari 2 give 3.
                if (m_SliderStruct.Modified == 0 && NumBinari < m_SliderStruct.SashesNumber)
                {
                    NumBinari = (short)m_SliderStruct.SashesNumber;
                }

                // The parenthesised section is rebuilt for new entities, or on modify when the
                // stored string is empty; otherwise the setter's string is kept, and the bracketed
                // section below is appended to it.
                if (m_SliderStruct.Modified != 1 || string.IsNullOrEmpty(m_SliderStruct.SliderSetupChanges))
                {
                    // The prefix is B on modify and T otherwise when NumBinari is from 1 to 10;
                    // outside that range, B is used with the sash count.
                    if (NumBinari > 0 && NumBinari <= 10)
                    {
                        if (m_SliderStruct.Modified == 1)
                            m_SliderStruct.SliderSetupChanges = "B" + NumBinari + "|(";
                        else
                            m_SliderStruct.SliderSetupChanges = "T" + NumBinari + "|(";
                    }
                    else
                    {
                        m_SliderStruct.SliderSetupChanges = "B" + m_SliderStruct.SashesNumber + "|(";
                    }

                    // Each position is followed by a comma, so the S and C flags follow the last
                    // one directly.
                    for (i = 0; i < m_SliderStruct.SashesNumber; i++)
                    {
                        // A null SashPosition from the wizard throws here, and the catch returns
                        // the struct with a partial setup string.
                        string posizioneStringa = m_SliderStruct.SashPosition[i].ToString() + ",";
                        m_SliderStruct.SliderSetupChanges += posizioneStringa;
                    }

                    {
                        string brama = "S" + m_SliderStruct.AutoSormonti + ",C" + m_SliderStruct.AutoRiporti + ")";
                        m_SliderStruct.SliderSetupChanges += brama;
                    }
                }

                {
                    // Always appends the bracketed copy of the positions and flags, then OK.
                    // Example for a new entity with NumBinari 2, positions 0 and 1, AutoSormonti 1
                    // and AutoRiporti 0: T2|(0,1,S1,C0)|[0,1,S1,C0]|OK.
                    m_SliderStruct.SliderSetupChanges += "|[";
                    for (i = 0; i < m_SliderStruct.SashesNumber; i++)
                    {
                        string posizioneStringa = m_SliderStruct.SashPosition[i].ToString() + ",";
                        m_SliderStruct.SliderSetupChanges += posizioneStringa;
                    }

                    string brama = "S" + m_SliderStruct.AutoSormonti + ",C" + m_SliderStruct.AutoRiporti + "]|";
                    m_SliderStruct.SliderSetupChanges += brama;
                    if (m_SliderStruct.SliderSetupChanges.IndexOf("]|") >= 0)
                    {
                        m_SliderStruct.SliderSetupChanges += "OK";
                    }
                    else
                    {
                        m_SliderStruct.SliderSetupChanges = "";
                    }
                }
            }
            catch (Exception Ex)
            {
                FppLogManager.LogManager.WriteLogException("GetSliderConfiguration: ->" + Ex.ToString());
            }

            return m_SliderStruct;
        }

        public void InsertPRM(PRMStruct InPrmStruct)
        {
        }
    }
}
