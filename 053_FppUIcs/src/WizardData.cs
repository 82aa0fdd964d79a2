/*
 * Holds the state gathered while building a profile file step by step: the machine, file name and
 * description, the profile series and codes, four Mrx settings, and four-slot groups of operation
 * and parameter lists. The parameterless constructor blanks the strings and sets every Mrx value
 * to -1. The copy constructor copies each list one level deep, so adding or removing items in the
 * copy leaves the source lists alone. GetSymmetryTypeList uses MrxNeedQuote and MrxSymmetry to
 * choose which symmetry keys to offer.
 */
using System.Collections;


namespace FppUI_cs
{
	// classe di supporto la handling dei dati
	// nella creazione guidata di un file di profilato
	
	internal class WizardData
	{
		public string Machine;
		public string FileName;
		public string FileDescr;
		public string ProfileSerie;
		
		public ArrayList ProfileCodeDescr;
		
		/// <summary>
		/// The initializer value 1 never survives construction: the parameterless constructor sets
		/// it to -1 and the copy constructor takes the source value.
		/// </summary>
		public int MrxNeedQuote = 1;
		public int MrxType;
		public int MrxCode;
		public int MrxSymmetry;
		
		public ArrayList SymmetryType;
		
		/// <summary>
		/// These five arrays each have four slots. Both constructors fill every slot with a list,
		/// so no slot is left null.
		/// </summary>
		public ArrayList[] OpStart;
		public ArrayList[] OpName;                 // nomi operazioni
		public ArrayList[] OpDescr;                // descrizioni operazioni
		
		public ArrayList[] ParamName;              // nomi parametri
		public ArrayList[] ParamValue;             // valori parametri
		
		public WizardData()
		{
			Machine        = "";
			FileName       = "";
			FileDescr      = "";
			ProfileSerie   = "";
			ProfileCodeDescr = new ArrayList();
			
			MrxNeedQuote = -1; // unknown
			MrxType      = -1; // unknown
			MrxCode      = -1; // unknown
			MrxSymmetry  = -1; // unknown
			
			// Holds all four keys, while GetSymmetryTypeList returns only a subset of them.
			SymmetryType   = new ArrayList() { "symmetry_none", "symmetry_x", "symmetry_v", "symmetry_xv" };
			
			OpStart        = new ArrayList[4];
			OpName         = new ArrayList[4];
			OpDescr        = new ArrayList[4];
			ParamName      = new ArrayList[4];
			ParamValue     = new ArrayList[4];
			
			for(int i = 0 ; i < 4 ; i++)
			  {
			  	OpStart[i]     = new ArrayList();
				OpName[i]      = new ArrayList();
				OpDescr[i]     = new ArrayList();
				ParamName[i]   = new ArrayList();
				ParamValue[i]  = new ArrayList();
			}
		}
		
		public WizardData(WizardData obj)
		{
			Machine        = obj.Machine;
			FileName       = obj.FileName;
			FileDescr      = obj.FileDescr;
			ProfileSerie   = obj.ProfileSerie;
			
			ProfileCodeDescr = new ArrayList(obj.ProfileCodeDescr);
			
			MrxNeedQuote = obj.MrxNeedQuote;
			MrxType      = obj.MrxType;
			MrxCode      = obj.MrxCode;
			MrxSymmetry  = obj.MrxSymmetry;
			
			SymmetryType   = new ArrayList(obj.SymmetryType);
			
			OpStart        = new ArrayList[4];
			OpName         = new ArrayList[4];
			OpDescr        = new ArrayList[4];
			ParamName      = new ArrayList[4];
			ParamValue     = new ArrayList[4];
			
			for(int i = 0 ; i < 4 ; i++)
			{
			  OpStart[i]     = new ArrayList(obj.OpStart[i]);
			  OpName[i]      = new ArrayList(obj.OpName[i]);
			  OpDescr[i]     = new ArrayList(obj.OpDescr[i]);
			  ParamName[i]   = new ArrayList(obj.ParamName[i]);
			  ParamValue[i]  = new ArrayList(obj.ParamValue[i]);
			}
		}
		
		
		// get symmetry type list
		public ArrayList GetSymmetryTypeList()
		{
			// A new list is built on each call. While MrxNeedQuote or MrxSymmetry is -1 or any
			// value not tested below, the list stays empty. Example: MrxNeedQuote 1 and
			// MrxSymmetry 3 give none and v.
			ArrayList data = new ArrayList();
			
			if(MrxNeedQuote == 1)
			{
				if(MrxSymmetry == 0)
				{
					data.Add("symmetry_none");
				}
				else if(MrxSymmetry == 1 ||
						 MrxSymmetry == 2)
				{
					data.Add("symmetry_none");
					data.Add("symmetry_x");
				}
				else if(MrxSymmetry == 3)
				{
					data.Add("symmetry_none");
					data.Add("symmetry_v");
				}
				else if(MrxSymmetry == 4 ||
						 MrxSymmetry == 5)
				{
					data.Add("symmetry_none");
					data.Add("symmetry_x");
					data.Add("symmetry_v");
					data.Add("symmetry_xv");
				}
			}
			else if(MrxNeedQuote == 0)
			{
				data.Add("symmetry_none");
			}
			
			return data;
		}
		
		public override string ToString()
		{
			// Example: Machine "M1" and FileName "a" give "M1 | a".
			return Machine.ToString() + " | " + FileName.ToString();
		}
	}
}
