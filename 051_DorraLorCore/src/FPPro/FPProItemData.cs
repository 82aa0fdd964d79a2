/*
 * Holds one record of a job work list as plain public fields, grouped by job, profile, measures,
 * machinings, optimisation bars, fittings and slats, with no logic of its own. Callers fill the
 * fields they need after construction or copy a whole record with the copy constructor, which
 * walks the field list by reflection.
 */
using System;
using System.Collections.Generic;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Record di una lista di lavoro (LST, LSA, OPT, GLS, PAN, FIT...) letto dai file della commessa.
    /// </summary>
    public class FPProItemData
    {
        /// <summary>
        /// Leaves every field at its default, so Values and Machinings stay null until a caller
        /// assigns a list.
        /// </summary>
        public FPProItemData()
        {
        }

        /// <summary>
        /// Copies every field of source; lists and treatment records are shared with it.
        /// </summary>
        public FPProItemData(FPProItemData source)
        {
            // GetFields() without binding flags returns only public fields, so a new public field
            // is copied here with no change to this constructor, while a private field or a
            // property would not be copied.
            foreach (System.Reflection.FieldInfo field in typeof(FPProItemData).GetFields())
                field.SetValue(this, field.GetValue(source));
        }

        public string id;
        public string barCode;

        // Commessa e voce
        public string jobName;
        public string JobDescription;
        public string ExJobName;
        public short ExJobItem;
        public string ExJobDescription;
        public short item;
        public string ItemDescription;
        public string ItemLabel;
        public ushort AddCheckSum;

        // Profilo
        public string series;
        public string code;
        public string classe;
        public string classType;
        public string Description;
        public string dxfFile;
        public short ElementType;
        public string ElementTypeDescription;
        public short usage;
        public ushort multiply;
        public int quantity;
        public Colors_DB_Record externalTreatment;
        public Colors_DB_Record internalTreatment;
        public Colors_DB_Record treatment;
        public string TreatmentCode;
        public short Direction;
        public short ProfileMirroring;
        public float ThicknessSX;
        public float ThicknessDx;
        public short ExcludeFromDriverExport;
        public string MachineName;
        public short[] SingleCorrections;
        public ushort Q3D_uniqueID;
        public string stock_code;
        public FPReaderType readerType;

        // Misure e valori
        public short ValuesNumber;
        /// <summary>
        /// Reference shared with the source record after copying, so adding to it through one
        /// record changes the other as well.
        /// </summary>
        public List<double> Values;
        public double length;
        public double height;
        public double width;
        public double area;
        public double perimeter;
        public int vertix;
        public int ous;
        public int isarc;

        // Lavorazioni
        public short AppliedMachinings;
        /// <summary>
        /// Shared with the source record after copying, like Values.
        /// </summary>
        public List<App_Mac_Record> Machinings;
        public string MachineNameLav;
        public short ProfileMirroringLav;
        public double Quote1;
        public double Quote2;
        public string LayerRef;

        // Ottimizzazione (OPT/OPA)
        public int BarId;
        public short BarNum;
        public short BarsNumber;
        public short MultiBar;
        public double BarLengthHeader;
        public double Residue;
        public double PercUsed;
        public double PercReusable;
        public double PercScrap;
        public double ReusableScrap;
        public string PieceID;
        public double PieceLen;
        public ushort PieceMolt;
        public int Separa;
        public int SemiFinished;

        // Accessori (FIT)
        public string AltCode;
        public string brand;
        public string category;
        public short NeedColor;
        public float FMultiply;
        public short Type;
        public string SaleUnit;
        public short DXx100;
        public short SXx100;
        public short OffSquare;
        public short IsBarrotillo;
        public double MachiningTime;
        public double MountingTime;

        // Doghe
        public string NumCode;
        public double LDoghe;
        public double HDoghe;
        public double WeightDoghe;
        public double RefillDoghe;
    }
}
