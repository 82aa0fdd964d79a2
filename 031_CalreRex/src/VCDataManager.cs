/*
 * Opens a calculated job through the file manager, sorts its items by reader type into the static
 * CurrentJob lists, and turns them into grid rows with formatted totals for each page. Profiles,
 * bar pieces, glass, panels, fittings and machined items become PieceData rows, and optimized bars
 * also get BarData rows. The constructor fills the label dictionaries and defaults, opens the job,
 * sets up the query handler and CurrentJob, then calls InitDataLists. InitDataLists rebuilds every
 * list through ConvertToPieceData and GetDataOPTA, and can merge equal rows through
 * ManageIgnoreItem; ReloadtDataListsLSTA re-sorts and rebuilds only the profile rows. The curr*
 * properties choose which Values indexes, labels and filters the conversion uses, so they must be
 * set before any rebuild.
 */
using DorraLor.Core.FPPro;
using DorraLor.FpReport;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CalreRex
{

	public class VCDataManager
	{
		/// <summary>
		/// Created in the constructor and kept for the object's lifetime; the ordering calls in
		/// GetDataOPTA and ReloadtDataListsLSTA sort its lists and DictByCodeOPTA in place before
		/// they are read back.
		/// </summary>
		private FppFileManager.FppFileManagerClass fppFileManagerData;
		private string _jobName;

		/// <summary>
		/// Each label table maps an option to its translated text; DictCutMode and DictMeasRef are
		/// also indexed with currCutMode and currMeasRef to build ModoRiferimento, so those
		/// properties must hold one of the keys added in the constructor or the lookup throws
		/// KeyNotFoundException.
		/// </summary>
		public Dictionary<BrareRel.EnumCutMode, string> DictCutMode;

		public Dictionary<BrareRel.EnumMeasureRef, string> DictMeasRef;

		public Dictionary<Util.EnumLengthOrder, string> DictLenOrder;

		public Dictionary<Util.EnumPiecesOrder, string> DictPieceOrder;

		/// <summary>
		/// Keyed by the same strings that ConvertToPieceData writes into TipoAccessorio, with
		/// TUTTI_3 meaning no filter; InitDataLists compares currFitType against these strings.
		/// </summary>
		public Dictionary<string, string> DictFitType;

		public Dictionary<string, string> DictPieceType;

		/// <summary>
		/// Profile page totals; InitDataLists and ReloadtDataListsLSTA overwrite its strings, each
		/// made of a translated caption joined to a formatted value.
		/// </summary>
		public Model.PageData TotalsLST;

		/// <summary>
		/// Totals for the optimized bars, covering OPT and OPA together, plus the average use,
		/// reusable and scrap percentages over the BarData rows.
		/// </summary>
		public Model.PageData TotalsOPT;

		/// <summary>
		/// Glass and panel totals also carry perimeter and area captions.
		/// </summary>
		public Model.PageData TotalsGLS;

		public Model.PageData TotalsPAN;

		/// <summary>
		/// Backing lists handed out by the read-only properties; they are cleared and refilled in
		/// place, so anyone holding a list reference sees each rebuild.
		/// </summary>
		private List<Model.PieceData> _listPiecesLSTA;

		private List<Model.PieceData> _listPiecesOPTA;

		private List<Model.PieceData> _listPiecesGLS;

		private List<Model.PieceData> _listPiecesPAN;

		private List<Model.PieceData> _listPiecesFIT;

		private List<Model.PieceData> _listPiecesMAC;

		/// <summary>
		/// One row per distinct bar profile (arc flag, series, code and both treatments) with a bar
		/// count, not one row per physical bar.
		/// </summary>
		private List<Model.BarData> _listBarsData;

		/// <summary>
		/// Edge in pixels of the square thumbnail (ImmagineProfilo) and of the large preview
		/// (ImmagineProfiloGrande) rendered for each row.
		/// </summary>
		private const int IMAGE_HL = 30;
		private const int IMAGE_HL_BIG = 200;

		/// <summary>
		/// Liste per popolare le tabelle del DataGrid
		/// </summary>
		public List<Model.PieceData> ListPiecesLSTA
		{
			get
			{
				return _listPiecesLSTA;
			}
		}

		public List<Model.PieceData> ListPiecesOPTA
		{
			get
			{
				return _listPiecesOPTA;
			}
		}

		public List<Model.PieceData> ListPiecesGLS
		{
			get
			{
				return _listPiecesGLS;
			}
		}

		public List<Model.PieceData> ListPiecesPAN
		{
			get
			{
				return _listPiecesPAN;
			}
		}

		public List<Model.PieceData> ListPiecesFIT
		{
			get
			{
				return _listPiecesFIT;
			}
		}

		public List<Model.PieceData> ListPiecesMAC
		{
			get
			{
				return _listPiecesMAC;
			}
		}

		public List<Model.BarData> ListBarsData
		{
			get
			{
				return _listBarsData;
			}
		}

		/// <summary>
		/// Cut mode and measure reference choose which entries of an item's Values array are read
		/// as angles, cut length and cutter quota; both start from the ini settings.
		/// </summary>
		public BrareRel.EnumCutMode currCutMode
		{
			get;
			set;
		}

		public BrareRel.EnumMeasureRef currMeasRef
		{
			get;
			set;
		}

		/// <summary>
		/// Length order and piece order only take effect through ReloadtDataListsLSTA, which maps
		/// them to the file manager's sort keys.
		/// </summary>
		public Util.EnumLengthOrder currLenOrder
		{
			get;
			set;
		}

		public Util.EnumPiecesOrder currPieceOrder
		{
			get;
			set;
		}

		/// <summary>
		/// Profiles grouped by class first (ORDER_CLASS) rather than by item.
		/// </summary>
		public bool currOrderByClass
		{
			get;
			set;
		}

		/// <summary>
		/// Keys of DictPieceType and DictFitType: the profiles and the fittings shown.
		/// </summary>
		public string currPieceType
		{
			get;
			set;
		}

		public string currFitType
		{
			get;
			set;
		}

		/// <summary>
		/// LabelList goes straight to the file manager. Any exception during loading is logged with
		/// its stack trace and rethrown, so a caller gets no half-built object.
		/// </summary>
		public VCDataManager(string jobName, string LabelList = "")
		{
			_jobName = string.Empty;

			DictCutMode = new Dictionary<BrareRel.EnumCutMode, string>();
			DictMeasRef = new Dictionary<BrareRel.EnumMeasureRef, string>();
			DictLenOrder = new Dictionary<Util.EnumLengthOrder, string>();
			DictPieceOrder = new Dictionary<Util.EnumPiecesOrder, string>();
			DictFitType = new Dictionary<string, string>();
			DictPieceType = new Dictionary<string, string>();
			//
			TotalsLST = new Model.PageData();
			TotalsOPT = new Model.PageData();
			TotalsGLS = new Model.PageData();
			TotalsPAN = new Model.PageData();
			//
			_listPiecesLSTA = new List<Model.PieceData>();
			_listPiecesOPTA = new List<Model.PieceData>();
			_listPiecesGLS = new List<Model.PieceData>();
			_listPiecesPAN = new List<Model.PieceData>();
			_listPiecesFIT = new List<Model.PieceData>();
			_listPiecesMAC = new List<Model.PieceData>();
			_listBarsData = new List<Model.BarData>();

			try
			{
				_jobName = jobName;
				// The profile density cache lives on VCDataCalc rather than on this object, so
				// building a new manager empties it for every user of that cache.
				VCDataCalc.DicDensProf = new Dictionary<string, double>();

				currLenOrder = Util.EnumLengthOrder.CRESCENTE;
				currPieceOrder = Util.EnumPiecesOrder.CODICE;
				// TUTTI_3 is the show-all key of both DictPieceType and DictFitType.
				currPieceType = "TUTTI_3";
				currFitType = "TUTTI_3";
				// The ini integers are cast straight to the enums with no range check, so an
				// unknown value only fails later at the DictCutMode or DictMeasRef lookup in
				// InitDataLists.
				currCutMode = (BrareRel.EnumCutMode)FPProIni.General.CuttingListMode;
				currMeasRef = (BrareRel.EnumMeasureRef)FPProIni.General.CuttingListReference;

				// FRESATURA is shown with the FRESATRICE text key, not a key of its own name.
				DictCutMode.Add(BrareRel.EnumCutMode.PUNTA_ALTA, FppTranslator.FppTranslatorMsg.GetValue("PUNTA_ALTA", ""));
				DictCutMode.Add(BrareRel.EnumCutMode.PUNTA_BASSA, FppTranslator.FppTranslatorMsg.GetValue("PUNTA_BASSA", ""));
				DictCutMode.Add(BrareRel.EnumCutMode.FRESATURA, FppTranslator.FppTranslatorMsg.GetValue("FRESATRICE", ""));
				DictMeasRef.Add(BrareRel.EnumMeasureRef.ALETTA_ESTERNA_2, FppTranslator.FppTranslatorMsg.GetValue("ALETTA_ESTERNA_2", ""));
				DictMeasRef.Add(BrareRel.EnumMeasureRef.ALETTA_INTERNA_2, FppTranslator.FppTranslatorMsg.GetValue("ALETTA_INTERNA_2", ""));
				DictMeasRef.Add(BrareRel.EnumMeasureRef.CAMERA_ESTERNA, FppTranslator.FppTranslatorMsg.GetValue("CAMERA_ESTERNA", ""));
				DictMeasRef.Add(BrareRel.EnumMeasureRef.CAMERA_INTERNA, FppTranslator.FppTranslatorMsg.GetValue("CAMERA_INTERNA", ""));
				DictMeasRef.Add(BrareRel.EnumMeasureRef.INGOMBRO_MASSIMO, FppTranslator.FppTranslatorMsg.GetValue("INGOMBRO_MASSIMO", ""));
				DictLenOrder.Add(Util.EnumLengthOrder.CRESCENTE, FppTranslator.FppTranslatorMsg.GetValue("CRESCENTE", ""));
				DictLenOrder.Add(Util.EnumLengthOrder.DECRESCENTE, FppTranslator.FppTranslatorMsg.GetValue("DECRESCENTE", ""));
				DictPieceOrder.Add(Util.EnumPiecesOrder.CODICE, FppTranslator.FppTranslatorMsg.GetValue("CODICE_3", ""));
				DictPieceOrder.Add(Util.EnumPiecesOrder.UTILIZZO, FppTranslator.FppTranslatorMsg.GetValue("UTILIZZO_4", ""));

				DictFitType.Add("TUTTI_3", FppTranslator.FppTranslatorMsg.GetValue("TUTTI_3", ""));
				DictFitType.Add("GUARNIZIONI", FppTranslator.FppTranslatorMsg.GetValue("GUARNIZIONI", ""));
				DictFitType.Add("ACCESSORI_A_METRO_LINEARE", FppTranslator.FppTranslatorMsg.GetValue("ACCESSORI_A_METRO_LINEARE", ""));
				DictFitType.Add("ACCESSORI_A_METRO_QUADRO", FppTranslator.FppTranslatorMsg.GetValue("ACCESSORI_A_METRO_QUADRO", ""));
				DictFitType.Add("ACCESSORI_A_PEZZO", FppTranslator.FppTranslatorMsg.GetValue("ACCESSORI_A_PEZZO", ""));

				DictPieceType.Add("TUTTI_3", FppTranslator.FppTranslatorMsg.GetValue("TUTTI_3", ""));
				DictPieceType.Add("ESCLUDI_ARCHI", FppTranslator.FppTranslatorMsg.GetValue("ESCLUDI_ARCHI", ""));
				DictPieceType.Add("ARCHI", FppTranslator.FppTranslatorMsg.GetValue("ARCHI", ""));

				#region Load data

				bool isCalculated = false;

				// isCalculated is set through out by the file manager. Every later step depends on
				// the job having been calculated.
				fppFileManagerData = new FppFileManager.FppFileManagerClass(FPProIni.System.JobPath, _jobName, FPProIni.System.TmpPath + "bmp", out isCalculated, FppFileManager.FppFileManagerClass.FFMLoadMode.VISUALIZE, LabelList);
				// On a job that is not calculated the constructor stops after the message, so all
				// lists stay empty and the query handler and CurrentJob are left as they were.
				if (!isCalculated)
				{
					System.Windows.Forms.MessageBox.Show(FppTranslator.FppTranslatorMsg.GetValue("CONTROLLA_COMMESSA_CALCOLATA", ""));
					return;
				}

				// Starts with the default connection string; DbType 1 switches to the MySQL one,
				// and the chosen string, type and paths must reach the query handler before
				// GetJobState runs a query.
				string connString = FPPDbConnIni.FPPro.ConnectionString;

				if (FPProIni.System.DbType == 1)
				{
					// Imposta la connessione con il Database MySql
					connString = FPPDbConnIni.FPProMySql.ConnectionString;
				}

				DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(connString, FPProIni.System.MdbPath, (FPProIni.System.DbType), FPProIni.System.SQLPath);

				// ResetJob clears the shared job state before it is filled again.
				CurrentJob.ResetJob();

				CurrentJob.JobState = DorraLor.FpPro.Dal_m.QueryHandler.GetJobState(CurrentJob.JobName);

				CurrentJob.NumCyclesOpt = fppFileManagerData.GetOptCycleCuts();

				// The description is taken from the first job item, so an empty JobItemsList
				// throws here, and the catch logs and rethrows.
				CurrentJob.Description = fppFileManagerData.JobItemsList[0].jobDescription;

				CurrentJob.ItemsdataList = fppFileManagerData.JobItemsList;

				// Profiles, glass, panels, fittings and machined items come from the selected
				// list, while the optimized bars come from the full list; when a source list is
				// null, the matching CurrentJob lists keep what ResetJob left.
				if (fppFileManagerData.FpProDataListSelected != null)
				{
					CurrentJob.FITItems = fppFileManagerData.FpProDataListSelected.Where(x => x.readerType == FPReaderType.FTS).ToList();
					CurrentJob.GLSItems = fppFileManagerData.FpProDataListSelected.Where(x => x.readerType == FPReaderType.GLS).ToList();
					CurrentJob.LSAItems = fppFileManagerData.FpProDataListSelected.Where(x => x.readerType == FPReaderType.LSA).ToList();
					CurrentJob.LSTItems = fppFileManagerData.FpProDataListSelected.Where(x => x.readerType == FPReaderType.LST).ToList();
					// Any item with at least one applied machining goes into MACItems whatever its
					// reader type, so the same item can also sit in LSTItems or another list.
					CurrentJob.MACItems = fppFileManagerData.FpProDataListSelected.Where(x => x.AppliedMachinings > 0).ToList();
					CurrentJob.PANItems = fppFileManagerData.FpProDataListSelected.Where(x => x.readerType == FPReaderType.PAN).ToList();
				}
				if (fppFileManagerData.FpProDataList != null)
				{
					CurrentJob.OPAItems = fppFileManagerData.FpProDataList.Where(x => x.readerType == FPReaderType.OPA).ToList();
					CurrentJob.OPTItems = fppFileManagerData.FpProDataList.Where(x => x.readerType == FPReaderType.OPT).ToList();
				}

				// Rows are built ungrouped at load; a caller can merge them later with
				// InitDataLists(true).
				bool ignoreLabel = false;

				InitDataLists(ignoreLabel);

				#endregion
			}
			catch (Exception ex)
			{
				FppLogManager.LogManager.WriteLogException("(VCDataManager) VCDataManager - " + ex.Message + "\n\t--> " + ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Rebuilds every list and every totals object from CurrentJob, using the current modes and
		/// filters. The accumulators are reset between sections, and FIT and MAC rows get no
		/// totals. Any exception is logged and rethrown.
		/// </summary>
		public void InitDataLists(bool isIgnoreLabel = false)
		{
			try
			{
				double weight = 0;
				double length = 0;
				double perimeter = 0;
				double area = 0;
				int numero = 0;

				// Clearing first matters because GetDataOPTA appends to ListPiecesOPTA itself;
				// skipping it would double the bar pieces on every rebuild.
				_listPiecesFIT.Clear();
				_listPiecesGLS.Clear();
				_listPiecesLSTA.Clear();
				_listPiecesMAC.Clear();
				_listPiecesOPTA.Clear();
				_listPiecesPAN.Clear();
				_listBarsData.Clear();

				#region LST & LSA

				// Length is the item length times quantity, rounded per item: 1200.456 with
				// quantity 3 adds 3601.368. Weight multiplies Peso by quantity, so Peso must hold
				// the weight of one piece.
				foreach (DorraLor.Core.FPPro.FPProItemData itemData in GetItemsLSTA())
				{
					Model.PieceData pd = ConvertToPieceData(itemData);
					ListPiecesLSTA.Add(pd);
					length += Math.Round(itemData.length * itemData.quantity, 3);
					weight += Math.Round((Convert.ToDouble(pd.Peso)) * itemData.quantity, 3);
					numero += itemData.quantity;
				}
				TotalsLST.LunghezzaTotale = FppTranslator.FppTranslatorMsg.GetValue("LUNGHEZZA_TOTALE", "") + " " + BrareRel.MeasurementUnits.FormatDistance(length, false, true, -1, -1, false, false);
				TotalsLST.PesoTotale = FppTranslator.FppTranslatorMsg.GetValue("PESO_TOTALE_2", "") + ": " + BrareRel.MeasurementUnits.FormatMass(weight, true, 1, 1);
				TotalsLST.NumeroPezzi = FppTranslator.FppTranslatorMsg.GetValue("NUMERO_PEZZI", "") + " " + numero;

				#endregion // LST & LSA

				#region OPT & OPA

				weight = 0;
				length = 0;
				numero = 0;

				// The cut mode and measure reference label for the profile page is written here,
				// inside the bar section, from the same two dictionaries.
				TotalsLST.ModoRiferimento = "( " + DictCutMode[currCutMode] + ", " + DictMeasRef[currMeasRef] + " )";

				// Both calls add to the same ref accumulators, so the OPT totals cover OPT and OPA
				// bars together.
				_listBarsData.AddRange(GetDataOPTA(ref weight, ref length, ref numero, FPReaderType.OPT));
				_listBarsData.AddRange(GetDataOPTA(ref weight, ref length, ref numero, FPReaderType.OPA));

				TotalsOPT.LunghezzaTotale = FppTranslator.FppTranslatorMsg.GetValue("LUNGHEZZA_TOTALE", "") + " " + BrareRel.MeasurementUnits.FormatDistance(length, false, true, -1, -1, false, false);
				TotalsOPT.PesoTotale = FppTranslator.FppTranslatorMsg.GetValue("PESO_TOTALE_2", "") + ": " + BrareRel.MeasurementUnits.FormatMass(weight, true, 1, 1);
				TotalsOPT.NumeroPezzi = FppTranslator.FppTranslatorMsg.GetValue("NUMERO_PEZZI", "") + " " + numero;
				

				#region overall averages

				Double utilCommessa = 0.0;
				Double recuperoCommessa = 0.0;
				Double perdereCommessa = 0.0;

				TotalsOPT.ModoRiferimento = "( " + DictCutMode[currCutMode] + ", " + DictMeasRef[currMeasRef] + " )";

				// A plain average of the per-row percentages, not weighted by bar count or length:
				// rows at 80 and 90 give 85. With no rows the double division is 0/0, which yields
				// NaN in the labels.
				foreach (var itemdata in ListBarsData)
				{
					utilCommessa += itemdata.UtilizzoDouble;
					recuperoCommessa += itemdata.RecuperaDouble;
					perdereCommessa += itemdata.PerdereDouble;
				}

				TotalsOPT.UtilizzoTot = Math.Round((utilCommessa / ListBarsData.Count), 2);
				TotalsOPT.RecuperaTot = Math.Round((recuperoCommessa / ListBarsData.Count), 2);
				TotalsOPT.PerdereTot = Math.Round((perdereCommessa / ListBarsData.Count), 2);
				TotalsOPT.UtilizzoTotale = FppTranslator.FppTranslatorMsg.GetValue("UTILIZZO", "") + " " + TotalsOPT.UtilizzoTot + "%";
				TotalsOPT.RecuperaTotale = FppTranslator.FppTranslatorMsg.GetValue("SCARTO_RECUPERABILE", "") + " " + TotalsOPT.RecuperaTot + "%";
				TotalsOPT.PerdereTotale = FppTranslator.FppTranslatorMsg.GetValue("SCARTO_A_PERDERE_4", "") + ": " + TotalsOPT.PerdereTot + "%";


				#endregion
				 
				#endregion // OPT & OPA

				#region GLS

				weight = 0;
				perimeter = 0;
				numero = 0;
				area = 0;
				// Glass weight is PesoUnitario times Numero, both set by ConvertToPieceData from
				// the area-based density; perimeter and area are scaled by quantity, so a
				// perimeter of 4000 with quantity 2 adds 8000.
				foreach (DorraLor.Core.FPPro.FPProItemData itemData in CurrentJob.GLSItems)
				{
					var pd = ConvertToPieceData(itemData);
					ListPiecesGLS.Add(pd);
					perimeter += itemData.perimeter * itemData.quantity;
					weight += Math.Round((Convert.ToDouble(pd.PesoUnitario) * Convert.ToDouble(pd.Numero)), 3);
					numero += itemData.quantity;
					area += itemData.area * itemData.quantity;
				}
				TotalsGLS.Perimetro = FppTranslator.FppTranslatorMsg.GetValue("PERIMETRO_TOTALE", "") + ": " + BrareRel.MeasurementUnits.FormatDistance(perimeter, false, true, 2, -1, false, false);
				TotalsGLS.PesoTotale = FppTranslator.FppTranslatorMsg.GetValue("PESO_TOTALE_2", "") + ": " + BrareRel.MeasurementUnits.FormatMass(weight, true, 1, 1);
				TotalsGLS.NumeroPezzi = FppTranslator.FppTranslatorMsg.GetValue("NUMERO_PEZZI", "") + " " + numero;
				TotalsGLS.Area_totale = FppTranslator.FppTranslatorMsg.GetValue("AREA_TOTALE", "") + ": " + BrareRel.MeasurementUnits.FormatArea(area, true, -1, -1);

				#endregion // GLS

				#region PAN

				weight = 0;
				perimeter = 0;
				numero = 0;
				area = 0;
				// Same accumulation as glass; the weight comes from the panel density table used
				// in ConvertToPieceData.
				foreach (DorraLor.Core.FPPro.FPProItemData itemData in CurrentJob.PANItems)
				{
					var pd = ConvertToPieceData(itemData);
					ListPiecesPAN.Add(pd);
					perimeter += itemData.perimeter * itemData.quantity;
					weight += Math.Round((Convert.ToDouble(pd.PesoUnitario) * Convert.ToDouble(pd.Numero)), 3);
					numero += itemData.quantity;
					area += itemData.area * itemData.quantity;
				}

				TotalsPAN.Perimetro = FppTranslator.FppTranslatorMsg.GetValue("PERIMETRO_TOTALE", "") + ": " + BrareRel.MeasurementUnits.FormatDistance(perimeter, false, true, 2, -1, false, false);
				TotalsPAN.PesoTotale = FppTranslator.FppTranslatorMsg.GetValue("PESO_TOTALE_2", "") + ": " + BrareRel.MeasurementUnits.FormatMass(weight, true, 1, 1);
				TotalsPAN.NumeroPezzi = FppTranslator.FppTranslatorMsg.GetValue("NUMERO_PEZZI", "") + " " + numero;
				TotalsPAN.Area_totale = FppTranslator.FppTranslatorMsg.GetValue("AREA_TOTALE", "") + ": " + BrareRel.MeasurementUnits.FormatArea(area, true, -1, -1);

				#endregion // PAN

				#region FIT

				weight = 0;
				perimeter = 0;
				numero = 0;
				area = 0;

				// A per-piece fitting is skipped when FMultiply is 0, while other fitting types
				// are kept even at zero. The converted row is kept only when currFitType is
				// TUTTI_3 or equals the TipoAccessorio key that ConvertToPieceData set.
				foreach (DorraLor.Core.FPPro.FPProItemData itemData in CurrentJob.FITItems)
				{
					if (itemData.Type != (int)DorraLor.Core.FPPro.FPAccessoryType.ACCESSORI_A_PEZZO
						|| itemData.FMultiply != 0)
					{
						Model.PieceData pd = ConvertToPieceData(itemData);
						if (currFitType == "TUTTI_3" || pd.TipoAccessorio == currFitType)
							ListPiecesFIT.Add(pd);
					}
				}

				#endregion

				#region MAC

				foreach (var itemData in CurrentJob.MACItems)
				{
					var pd = ConvertToPieceData(itemData);
					ListPiecesMAC.Add(pd);
				}

				#endregion

				// Merging works on the rows already built above, so it must come last.
				if (isIgnoreLabel)
				{
					ManageIgnoreItem();
				}
			}
			catch (Exception ex)
			{
				FppLogManager.LogManager.WriteLogException("(VCDataManager) InitDataLists - " + ex.Message + "\n\t--> " + ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Collapses rows that differ only by item into one row per key and sums their counts;
		/// glass and panels also sum measures, and gaskets sum their lengths. The first row of each
		/// group is kept and edited in place, and its item-specific fields are set to "-". Keys are
		/// plain concatenations of the listed fields. Parse failures in the Convert calls are
		/// logged and rethrown.
		/// </summary>
		private void ManageIgnoreItem()
		{
			try
			{
				#region LST e LSA

				// The profile key is series, code, both treatments, measure, arc flag, angle and
				// direction, so equal cuts that come from different items merge.
				var groups = ListPiecesLSTA.GroupBy(piece => piece.Serie + piece.Codice + piece.TrattamentoEst.ToString() + piece.TrattamentoInt.ToString() + piece.Misura + piece.Arco.ToString() + piece.Angolo + piece.Direzione);

				List<Model.PieceData> listPieces = new List<Model.PieceData>();
				foreach (var group in groups)
				{
					int count = 0;
					foreach (var item in group)
					{
						// Numero holds each row's piece count, and the sum becomes the group's
						// Numero: rows of 2 and 3 give 5.
						count += Convert.ToInt32(item.Numero);
					}
					var pd = group.ToList()[0];
					pd.Numero = count;
					pd.Voce = "-";
					pd.Tipo = "-";

					// Pezzo takes the last five characters of the first row's Id; an Id shorter
					// than five characters makes Substring throw, which reaches the catch.
					var id = (group.ToList()[0].Id);
					int startIndex = id.Length - 5;//Prende i un ultimi 5 caratteri
					id = id.Substring(startIndex, 5);
					pd.Pezzo = id;
					listPieces.Add(pd);
				}
				ListPiecesLSTA.Clear();
				ListPiecesLSTA.AddRange(listPieces);

				#endregion

				#region GLS
				// The glass key uses MisureLxH instead of the measure, and counts go to Quantita.
				// The numeric strings are parsed back under the current culture before summing.
				// IdlMq and PesoTotale already include each row's quantity, while Perimetro is the
				// perimeter of a single piece.
				var glassGroups = ListPiecesGLS.GroupBy(piece => piece.Serie + piece.Codice + piece.TrattamentoEst.ToString() + piece.TrattamentoInt.ToString() + piece.MisureLxH + piece.Arco.ToString());

				List<Model.PieceData> glassPieces = new List<Model.PieceData>();
				foreach (var group in glassGroups)
				{
					int count = 0;
					double peri = 0;
					double area = 0;
					double pesoTot = 0;

					foreach (var item in group)
					{
						count += Convert.ToInt32(item.Numero);
						peri += Convert.ToDouble(item.Perimetro);
						area += Convert.ToDouble( item.IdlMq);
						pesoTot += Convert.ToDouble(item.PesoTotale);
					}
					var pd = group.ToList()[0];
					pd.Quantita = count;
					pd.Perimetro = peri.ToString();
					pd.IdlMq = area.ToString();
					pd.PesoTotale = pesoTot.ToString();
					pd.Voce = "-";
					pd.Id = "-";
					pd.Tipo = "-";
					glassPieces.Add(pd);
				}
				ListPiecesGLS.Clear();
				ListPiecesGLS.AddRange(glassPieces);
				#endregion

				#region PAN
				// Same merge as glass, applied to the panel rows.
				var panelGroups = ListPiecesPAN.GroupBy(piece => piece.Serie + piece.Codice + piece.TrattamentoEst.ToString() + piece.TrattamentoInt.ToString() + piece.MisureLxH + piece.Arco.ToString());

				List<Model.PieceData> panelPieces = new List<Model.PieceData>();
				foreach (var group in panelGroups)
				{
					int count = 0;
					double peri = 0;
					double area = 0;
					double pesoTot = 0;

					foreach (var item in group)
					{
						count += Convert.ToInt32(item.Numero);
						peri += Convert.ToDouble(item.Perimetro);
						area += Convert.ToDouble(item.IdlMq);
						pesoTot += Convert.ToDouble(item.PesoTotale);
					}
					var pd = group.ToList()[0];
					pd.Quantita = count;
					pd.Perimetro = peri.ToString();
					pd.IdlMq = area.ToString();
					pd.PesoTotale = pesoTot.ToString();
					pd.Voce = "-";
					pd.Tipo = "-";
					pd.Id = "-";
					panelPieces.Add(pd);
				}
				ListPiecesPAN.Clear();
				ListPiecesPAN.AddRange(panelPieces);
				#endregion

				#region FIT
				// The fitting key adds colour code and accessory type. Quantita becomes the sum of
				// Numero, which for fittings is FMultiply rounded up. Only gaskets sum their
				// Misura, so rows of 1050 and 525 give 1575; other types keep the first row's
				// measure.
				var fittingGroups = ListPiecesFIT.GroupBy(piece => piece.Serie + piece.Codice + piece.TrattamentoEst.ToString() + piece.TrattamentoInt.ToString() + piece.Misura + piece.CodiceColore + piece.TipoAccessorio);

				List<Model.PieceData> fittingPieces = new List<Model.PieceData>();
				foreach (var group in fittingGroups)
				{
					int quantità = 0;
					double misura = 0;
					foreach (var item in group)
					{
						quantità += Convert.ToInt32(item.Numero);
						if (item.TipoAccessorio == "GUARNIZIONI")
						{
							misura += Convert.ToDouble(item.Misura);
						}
					}
					var pd = group.ToList()[0];
					pd.Quantita = quantità;
					pd.Voce = "-";
					pd.Tipo = "-";
					if (pd.TipoAccessorio == "GUARNIZIONI")
					{
						pd.Misura = misura.ToString();
					}
					
					fittingPieces.Add(pd);
				}
				ListPiecesFIT.Clear();
				ListPiecesFIT.AddRange(fittingPieces);
				#endregion

			}
			catch (Exception ex)
			{
				FppLogManager.LogManager.WriteLogException("(VCDataManager) ManageIgnoreItem - " + ex.Message + "\n\t--> " + ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// The straight and arched profiles of the job that the piece type shows: all, no arcs, or
		/// arcs only.
		/// </summary>
		private IEnumerable<FPProItemData> GetItemsLSTA()
		{
			// LST items come before LSA items. TUTTI_3 passes everything; otherwise an item is
			// kept when its arc flag matches whether the key is ARCHI, so ARCHI keeps arcs, and
			// ESCLUDI_ARCHI or any other key keeps straight items.
			return CurrentJob.LSTItems.Concat(CurrentJob.LSAItems).Where(x => currPieceType == "TUTTI_3" || (x.isarc == 1) == (currPieceType == "ARCHI"));
		}

		/// <summary>
		/// Ricalcola le liste dati relative al profilo lavorato
		/// </summary>
		public void ReloadtDataListsLSTA()
		{
			try
			{
				double peso = 0;
				double lunghezza = 0;
				int numero = 0;

				_listPiecesLSTA.Clear();

				// The file manager sorts its straight and arched lists in the chosen order; the
				// job's items take that order.
				FppFileManager.ItemDataOrderType firstOrder = currOrderByClass ? FppFileManager.ItemDataOrderType.ORDER_CLASS : FppFileManager.ItemDataOrderType.ORDER_ITEM;
				FppFileManager.ItemDataOrderType secondOrder = currPieceOrder == Util.EnumPiecesOrder.UTILIZZO ? FppFileManager.ItemDataOrderType.ORDER_UTIL : FppFileManager.ItemDataOrderType.ORDER_CODE;
				FppFileManager.ItemDataOrderType thirdOrder = currLenOrder == Util.EnumLengthOrder.DECRESCENTE ? FppFileManager.ItemDataOrderType.ORDER_LEN_DEC : FppFileManager.ItemDataOrderType.ORDER_LEN_CRE;
				int lengthIdx = VCDataCalc.GetValuesIdx_Lunghezza(ValuesIdxType.CuttingList, currCutMode, currMeasRef);
				fppFileManagerData.OrderLSTAPieceItems(firstOrder, secondOrder, thirdOrder, lengthIdx, FPReaderType.R_LSTA);
				fppFileManagerData.OrderLSTAPieceItems(firstOrder, secondOrder, thirdOrder, lengthIdx, FPReaderType.R_LSAA);
				// Filtering the full list by membership keeps only the items already in each job
				// list; Contains decides membership through the items' equality.
				CurrentJob.LSTItems = fppFileManagerData.FpProDataList.Where(x => CurrentJob.LSTItems.Contains(x)).ToList();
				CurrentJob.LSAItems = fppFileManagerData.FpProDataList.Where(x => CurrentJob.LSAItems.Contains(x)).ToList();

				// Rows are rebuilt ungrouped even if the last InitDataLists call merged them, and
				// the bar, glass, panel, fitting and machining lists are left as they are. Totals
				// are computed as in InitDataLists, with the length formatted with 2 as the fourth
				// argument.
				foreach (var itemData in GetItemsLSTA())
				{
					Model.PieceData pd = ConvertToPieceData(itemData);
					ListPiecesLSTA.Add(pd);
					lunghezza += Math.Round(itemData.length * itemData.quantity, 3);
					peso += Math.Round((Convert.ToDouble(pd.Peso)) * itemData.quantity, 3);
					numero += itemData.quantity;
				}
				TotalsLST.LunghezzaTotale = FppTranslator.FppTranslatorMsg.GetValue("LUNGHEZZA_TOTALE", "") + " " + BrareRel.MeasurementUnits.FormatDistance(lunghezza, false, true, 2, -1, false, false);
				TotalsLST.PesoTotale = FppTranslator.FppTranslatorMsg.GetValue("PESO_TOTALE_2", "") + ": " + BrareRel.MeasurementUnits.FormatMass(peso, true, 1, 1);
				TotalsLST.NumeroPezzi = FppTranslator.FppTranslatorMsg.GetValue("NUMERO_PEZZI", "") + " " + numero;
			}
			catch (Exception ex)
			{
				FppLogManager.LogManager.WriteLogException("(VCDataManager) ReloadtDataListsLSTA - " + ex.Message + "\n\t--> " + ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Sorts the bars of one reader type, converts their pieces into ListPiecesOPTA and returns
		/// one BarData per distinct bar profile. The ref totals are added to and never reset, so
		/// callers can chain OPT and OPA. Weight for a series is density × length / 1000, rounded:
		/// density 1.2 and length 15000 add 18.
		/// </summary>
		public List<Model.BarData> GetDataOPTA(ref double totWeight, ref double totLength, ref int totPieceNumber, DorraLor.Core.FPPro.FPReaderType readerType)
		{
			List<Model.BarData> listBarData = new List<Model.BarData>();

			try
			{
				fppFileManagerData.OrderOPTAPieceItems(FppFileManager.ItemDataOrderType.SERIE, FppFileManager.ItemDataOrderType.BAR_ID,
										FppFileManager.ItemDataOrderType.PIECE_ID, VCDataCalc.GetValuesIdx_Lunghezza(ValuesIdxType.CuttingList, currCutMode, currMeasRef),
										readerType);

				// DictByCodeOPTA maps each series to a dictionary of piece lists, already in the
				// order just applied; each list is handled as one bar through its first entry.
				foreach (var series in fppFileManagerData.DictByCodeOPTA.Values)
				{
					double dblTot = 0;

					foreach (var barList in series.Values)
					{
						// The first entry supplies every per-bar value: bar count, bar length,
						// length for the totals, percentages and identity.
						var barrafirst = barList.First();

						if (barList.Count() > 0)
						{
							Model.BarData barData = new Model.BarData();

							CommonDataPieces cdPieces = new CommonDataPieces();

							// A MultiBar above 1 divides the quantity: quantity 6 with MultiBar 2
							// gives 3 bars.
							if (barrafirst.MultiBar > 1)
							{
								cdPieces.NumBarre += barrafirst.quantity / barrafirst.MultiBar;
							}
							else
							{
								cdPieces.NumBarre += barrafirst.quantity;
							}
							cdPieces.LungBarra = barrafirst.BarLengthHeader;

							// Only the first entry's length counts, truncated to an integer before
							// multiplying: 2999.7 with quantity 2 adds 5998.
							dblTot += (int)(barrafirst.length) * barrafirst.quantity;

							foreach (var itemData in barList)
							{
								// Every piece of the list carries the shared bar length and bar
								// count through cdPieces.
								var pd = ConvertToPieceData(itemData, cdPieces);
								ListPiecesOPTA.Add(pd);
								totPieceNumber += itemData.quantity;
							}

							// Rows merge by arc flag, series, code and both treatments. When a row
							// already exists, its bar count rises by one only if some row with the
							// same arc flag already has this BarId; otherwise the existing row is
							// left unchanged.
							if (listBarData.Any(x => x.Arco == (barrafirst.isarc == 1) && x.Serie == barrafirst.series
								&& x.Codice == barrafirst.code && x.TrattamentoInt == barrafirst.internalTreatment.ToString()
								&& x.TrattamentoEst == barrafirst.externalTreatment.ToString()))
							{
								var barData1 = listBarData.Where(x => x.Arco == (barrafirst.isarc == 1) && x.Serie == barrafirst.series
								&& x.Codice == barrafirst.code && x.TrattamentoInt == barrafirst.internalTreatment.ToString()
								&& x.TrattamentoEst == barrafirst.externalTreatment.ToString()).ToList()[0];

								if (listBarData.Any(x => x.Arco == (barrafirst.isarc == 1) && x.IdBarra == barrafirst.BarId))
								{
									barData1.NumeroBarre++;
								}
							}
							else
							{
								// A new row takes its percentages, rounded to two decimals, and
								// its graph from this bar, and its count from BarsNumber.
								barData.IdBarra = barrafirst.BarId;
								barData.UtilizzoDouble = Math.Round(barrafirst.PercUsed, 2);
								barData.RecuperaDouble = Math.Round(barrafirst.PercReusable, 2);
								barData.PerdereDouble = Math.Round(barrafirst.PercScrap, 2);
								barData.Grafico = CreateBarGraph(barrafirst.PercUsed, barrafirst.PercReusable, barrafirst.PercScrap);
								barData.NumeroBarre = barrafirst.BarsNumber;
								barData.Arco = (barrafirst.isarc == 1);
								barData.Serie = barrafirst.series;
								barData.Codice = barrafirst.code;

								// The alternative code is looked up through the DXF document
								// helper from bar length, series and code.
								barData.CodiceAlt = new BrareRel.DxfDocument().ReadAlternativeCodeBarLenFromDxf(cdPieces.LungBarra.ToString(), barrafirst.series, barrafirst.code);

								barData.TrattamentoEst = barrafirst.externalTreatment.ToString();
								barData.TrattamentoInt = barrafirst.internalTreatment.ToString();
								barData.Separa = barrafirst.Separa;

								listBarData.Add(barData);
							}
						}
					}

					// Rows are sorted by bar id again after each series, so the list that is
					// returned is ordered by IdBarra across all series.
					listBarData = listBarData.OrderBy(x => x.IdBarra).ToList();

					// Density comes from the first code of the series and applies to the whole
					// series length; when density is 0 or less, the weight gets nothing but the
					// length is still added.
					double density = VCDataCalc.GetDensity(series.Values.ElementAt(0)[0].code);

					if (density > 0)
						totWeight += Math.Round((density * dblTot) / 1000, 3);

					totLength += dblTot;
				}
			}
			catch (Exception ex)
			{
				FppLogManager.LogManager.WriteLogException("(VCDataManager) GetDataOPTA - " + ex.Message + "\n\t--> " + ex.StackTrace);
				throw;
			}

			return listBarData;
		}

		///Formatta il piecedata per le griglie e ombina dati da bar utile per macro
		public Model.PieceData ConvertToPieceData(DorraLor.Core.FPPro.FPProItemData itemData, CommonDataPieces cdPieces = null)
		{
			Model.PieceData pieceData = new Model.PieceData();

			try
			{
				// Values is copied into a new list only for cut-list profiles; bar types read
				// itemData.Values directly below.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LST || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA)
				{
					pieceData.Values = itemData.Values.ToList();
					pieceData.ProfileMirroring = itemData.ProfileMirroring;
					pieceData.ValuesNumber = itemData.ValuesNumber;
				}

				#region Angles, Leghty, Cut

				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LST || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA
					|| itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPT || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPA)

				{
					double angoloSxValue = 0;
					double angoloDxValue = 0;
					double angoloSx3dValue = 0;
					double angoloDx3dValue = 0;

					// Arc angles are stored as the supplement: a stored 135 becomes 45 after 180
					// minus the value. The 3D pair is always read for FRESATURA, whatever
					// currCutMode is.
					if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPA || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA)
					{
						angoloSxValue = itemData.Values[VCDataCalc.GetValuesIdx_AngoloSxArc(itemData.ProfileMirroring, currCutMode)];
						angoloDxValue = itemData.Values[VCDataCalc.GetValuesIdx_AngoloDxArc(itemData.ProfileMirroring, currCutMode)];

						angoloSxValue = 180 - Math.Round(angoloSxValue, 2);
						angoloDxValue = 180 - Math.Round(angoloDxValue, 2);

						angoloSx3dValue = itemData.Values[VCDataCalc.GetValuesIdx_AngoloSxArc(itemData.ProfileMirroring, BrareRel.EnumCutMode.FRESATURA)];
						angoloDx3dValue = itemData.Values[VCDataCalc.GetValuesIdx_AngoloDxArc(itemData.ProfileMirroring, BrareRel.EnumCutMode.FRESATURA)];

						angoloSx3dValue = 180 - Math.Round(angoloSx3dValue, 2);
						angoloDx3dValue = 180 - Math.Round(angoloDx3dValue, 2);
					}
					else
					{
						angoloSxValue = itemData.Values[VCDataCalc.GetValuesIdx_AngoloSx(ValuesIdxType.CuttingList, itemData.ProfileMirroring, currCutMode)];
						angoloDxValue = itemData.Values[VCDataCalc.GetValuesIdx_AngoloDx(ValuesIdxType.CuttingList, itemData.ProfileMirroring, currCutMode)];

						angoloSx3dValue = itemData.Values[VCDataCalc.GetValuesIdx_AngoloSx(ValuesIdxType.CuttingList, itemData.ProfileMirroring, BrareRel.EnumCutMode.FRESATURA)];
						angoloDx3dValue = itemData.Values[VCDataCalc.GetValuesIdx_AngoloDx(ValuesIdxType.CuttingList, itemData.ProfileMirroring, BrareRel.EnumCutMode.FRESATURA)];
					}

					// Estrazione se l'angolo è smussato
					bool BevelledStart = BrareRel.FppUtility.IsBevelledAngle(angoloSxValue, ref angoloSxValue);
					bool BevelledEnd = BrareRel.FppUtility.IsBevelledAngle(angoloDxValue, ref angoloDxValue);
					bool BevelledStart3d = BrareRel.FppUtility.IsBevelledAngle(angoloSx3dValue, ref angoloSx3dValue);
					bool BevelledEnd3d = BrareRel.FppUtility.IsBevelledAngle(angoloDx3dValue, ref angoloDx3dValue);

					// IsBevelledAngle may rewrite each angle through ref before rounding; a
					// bevelled side gets a "! " prefix, so a bevelled 45 start and a plain 90 end
					// read "! 45 - 90".
					angoloSxValue = Math.Round(angoloSxValue, 2);
					angoloDxValue = Math.Round(angoloDxValue, 2);
					angoloSx3dValue = Math.Round(angoloSx3dValue, 2);
					angoloDx3dValue = Math.Round(angoloDx3dValue, 2);

					// Angolo
					pieceData.Angolo = (BevelledStart ? string.Format("! {0}", angoloSxValue.ToString()) : angoloSxValue.ToString())
										+ " - "
										+ (BevelledEnd ? string.Format("! {0}", angoloDxValue.ToString()) : angoloDxValue.ToString());

					// Angolo 3d
					pieceData.Angolo3D = (BevelledStart3d ? string.Format("! {0}", angoloSx3dValue.ToString()) : angoloSx3dValue.ToString())
										+ " - "
										+ (BevelledEnd3d ? string.Format("! {0}", angoloDx3dValue.ToString()) : angoloDx3dValue.ToString());
				}				

				#endregion // Angles, Lenght, Cut

				// The preview path tries DXF, then JPG, then BMP in the brand and series folder,
				// with \ / : * ? < > | removed from the code so it can be a file name; when no
				// file exists, Anteprima stays unset.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.FTS)
				{
					string filePathDxf = FPProIni.System.FitPicsPath + itemData.brand + "\\" + itemData.series + "\\" + Regex.Replace(itemData.code, "[\\/:*?><|\\\\]", "") + ".dxf";
					string filePathJpg = FPProIni.System.FitPicsPath + itemData.brand + "\\" + itemData.series + "\\" + Regex.Replace(itemData.code, "[\\/:*?><|\\\\]", "") + ".jpg";
					string filePathBmp = FPProIni.System.FitPicsPath + itemData.brand + "\\" + itemData.series + "\\" + Regex.Replace(itemData.code, "[\\/:*?><|\\\\]", "") + ".bmp";
					if (File.Exists(filePathDxf))
					{
						pieceData.Anteprima = filePathDxf;
					}
					else if (File.Exists(filePathJpg))
					{
						pieceData.Anteprima = filePathJpg;
					}
					else if (File.Exists(filePathBmp))
					{
						pieceData.Anteprima = filePathBmp;
					}
				}

				#region Treatments

				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.FTS)
				{
					// A fitting shows its alternative code when one exists, while CodiceGrezzo
					// always keeps the raw code.
					if (!string.IsNullOrEmpty(itemData.AltCode))
					{
						pieceData.Codice = itemData.AltCode;
						pieceData.CodiceGrezzo = itemData.code;
					}
					else
					{
						pieceData.Codice = itemData.code;
						pieceData.CodiceGrezzo = itemData.code;
					}

					// With NeedColor set, the treatment text is the treatment name followed by
					// colour and description when they are not empty; without an alternative code,
					// the raw code is put in front.
					if (itemData.NeedColor != 0 )
					{
						string treatment = "";
						if (itemData.AltCode != "")
						{
							treatment = itemData.treatment.name;
							if (itemData.treatment.color != "")
								treatment += " - " + itemData.treatment.color;
							if (itemData.treatment.description != "")
								treatment += " - " + itemData.treatment.description;
						}
						else
						{
							treatment = itemData.code + " - " + itemData.treatment.name;
							if (itemData.treatment.color != "")
								treatment += " - " + itemData.treatment.color;
							if (itemData.treatment.description != "")
								treatment += " - " + itemData.treatment.description;
						}
						pieceData.TrattamentoColore = treatment;
					}
				}
				#endregion

				pieceData.Descrizione = itemData.Description;

				#region Layer

				// LayerRef is a '*'-separated list whose entries are sorted and de-duplicated.
				// Each "m_l" pair becomes "M m - L l", "-" becomes the common-part label, and
				// anything else is dropped. "1_1" is preselected, otherwise the first entry:
				// "2_1*1_1" gives "M 1 - L 1" and "M 2 - L 1" with the first selected. An empty
				// LayerRef leaves both fields untouched.
				if (!string.IsNullOrEmpty(itemData.LayerRef))
				{
					List<string> listRef = itemData.LayerRef.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();
					if (listRef != null)
					{
						listRef.Sort();
						listRef = listRef.Distinct().ToList();
					}
					List<string> listDefRef = new List<string>();

					string defSelected = string.Empty;
					string modDefRef = string.Empty;
					foreach (string refLayer in listRef)
					{
						string[] refValueLayer = refLayer.Split(new char[] { '_' });
						if (refValueLayer.Length == 2)
						{
							modDefRef = "M " + refValueLayer[0] + " - L " + refValueLayer[1];
							listDefRef.Add(modDefRef);

							if (refValueLayer[0].Equals("1") && refValueLayer[1].Equals("1"))
								defSelected = modDefRef;
						}
						else if (refLayer.Equals("-"))
						{
							listDefRef.Add(FppTranslator.FppTranslatorMsg.GetValue("PARTE_COMUNE", ""));
						}
					}

					if (string.IsNullOrEmpty(defSelected) && listDefRef.Count > 0)
						defSelected = listDefRef[0];
					if (listDefRef.Count == 0)
						Console.Write("Nessun Layer");
					pieceData.LayerRef = listDefRef;
					pieceData.SelectedLayer = defSelected;
				}

				#endregion

				pieceData.Direzione = itemData.Direction.ToString();

				// An item without an id falls back to its bar code, and either one goes through
				// ConvertNewId.
				if (string.IsNullOrEmpty(itemData.id))
				{
					pieceData.Id = BrareRel.FppUtility.ConvertNewId(itemData.barCode);
				}
				else
				{
					pieceData.Id = BrareRel.FppUtility.ConvertNewId(itemData.id);
				}

				pieceData.CodiceABarre = itemData.barCode;
				// IdlMq is the total area, quantity times the area of one piece.
				pieceData.IdlMq = BrareRel.MeasurementUnits.FormatArea(itemData.quantity * itemData.area, false, -1, -1);
				pieceData.Marca = itemData.brand;

				#region Misura

				// The cut length index depends on whether the item is arched and on the current
				// cut mode and measure reference; the value is rounded to three decimals before
				// formatting.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPA || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA)
				{
					pieceData.Misura = BrareRel.MeasurementUnits.FormatDistance(Math.Round(itemData.Values[VCDataCalc.GetValuesIdx_Lunghezza(ValuesIdxType.CuttingListArc, currCutMode, currMeasRef)], 3), true, false, -1, -1, false, false);
				}
				else if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPT || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LST)
				{
					pieceData.Misura = BrareRel.MeasurementUnits.FormatDistance(Math.Round(itemData.Values[VCDataCalc.GetValuesIdx_Lunghezza(ValuesIdxType.CuttingList, currCutMode, currMeasRef)], 3), true, false, -1, -1, false, false);
				}
				else if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.FTS)
				{
					// Per-square-metre fittings show length x height; per-piece fittings get no
					// Misura.
					if (itemData.Type == (int)DorraLor.Core.FPPro.FPAccessoryType.ACCESSORI_A_METRO_QUADRO)
					{
						pieceData.Misura = BrareRel.MeasurementUnits.FormatDistance(itemData.length, true, false, -1, -1, false, false) + " x " + BrareRel.MeasurementUnits.FormatDistance(itemData.height, true, false, -1, -1, false, false);
					}
					else if (itemData.Type == (int)DorraLor.Core.FPPro.FPAccessoryType.ACCESSORI_A_METRO_LINEARE)
					{

						// The correction is formatted as a distance, and its first space-separated
						// token is parsed with a dot and applied as a percentage: length 1000 with
						// a correction of 5 becomes 1050. The result is formatted and parsed back
						// in the current culture, so Misura holds a plain number.
						double lunghezza = itemData.length;
						string percent = BrareRel.MeasurementUnits.FormatDistance(FPProIni.General.LinearFittingsCorrection, true, true, -1, -1, false, false).Replace(',', '.');
						percent = percent.Split(new char[] { ' ' })[0];
						lunghezza = lunghezza + (lunghezza * Convert.ToDouble(percent, System.Globalization.CultureInfo.InvariantCulture.NumberFormat)) / 100;
						string strLung = BrareRel.MeasurementUnits.FormatDistance(lunghezza, true, false, 1, 3, false, false);
						pieceData.Misura = Convert.ToDouble(strLung).ToString();
					}
					else if (itemData.Type == (int)DorraLor.Core.FPPro.FPAccessoryType.GUARNIZIONI)
					{
						// Gaskets go through the same percentage step, using the gasket
						// correction.
						double lunghezza = itemData.length;
						string percent = BrareRel.MeasurementUnits.FormatDistance(FPProIni.General.GasketsCorrection, true, true, -1, -1, false, false).Replace(',', '.');
						percent = percent.Split(new char[] { ' ' })[0];
						lunghezza = lunghezza + (lunghezza * Convert.ToDouble(percent, System.Globalization.CultureInfo.InvariantCulture.NumberFormat)) / 100;
						string strLung = BrareRel.MeasurementUnits.FormatDistance(lunghezza, true, false, 1, 3, false, false);
						pieceData.Misura = Convert.ToDouble(strLung).ToString();
					}
				}
				// Lunghezza holds the raw item length for every row that is not a fitting.
				if (itemData.readerType != DorraLor.Core.FPPro.FPReaderType.FTS)
				{
					pieceData.Lunghezza = Convert.ToDouble(itemData.length.ToString());
				}

				#endregion // Misura


				#region MisureLxH

				// Arched profiles, glass and panels show length x height; only ous equal to 1
				// passes -1 as the fourth formatting argument, and every other value passes 0.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.GLS || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.PAN)
				{
					if (itemData.ous == 1)
					{
						pieceData.MisureLxH = BrareRel.MeasurementUnits.FormatDistance(itemData.length, true, false, -1, -1, false, false) + " x " + BrareRel.MeasurementUnits.FormatDistance(itemData.height, true, false, -1, -1, false, false);
					}
					else
					{
						pieceData.MisureLxH = BrareRel.MeasurementUnits.FormatDistance(itemData.length, true, false, 0, -1, false, false) + " x " + BrareRel.MeasurementUnits.FormatDistance(itemData.height, true, false, 0, -1, false, false);
					}
				}

				#endregion // Misure LxH


				#region Piece Multiply, Quantità

				// Numero is PieceMolt for bars, FMultiply rounded up for fittings (2.3 gives 3)
				// and the quantity otherwise; Quantita further down truncates FMultiply instead
				// (2.3 gives 2).
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPA || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPT)
				{
					pieceData.Numero = itemData.PieceMolt;
				}
				else if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.FTS)
				{
					pieceData.Numero = (int)Math.Ceiling(itemData.FMultiply);
				}
				else
				{
					pieceData.Numero = itemData.quantity;
				}
				#endregion // Piece Multiply, Quantità

				pieceData.Perimetro = BrareRel.MeasurementUnits.FormatDistance(itemData.perimeter, false, false, -1, -1, false, false);

				#region Density, Peso

				// First pass, for weight per piece from linear density: density × length ×
				// quantity / 1000, rounded to three decimals, then divided by quantity. Glass and
				// panels with a positive density skip this and keep Peso as created. A density of
				// zero or less, which includes every fitting, sets Peso to 0.
				double dblPeso = 0.0;
				double density = 0.0;
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.GLS)
				{
					density = VCDataCalc.GetGlassDensity(itemData.code);
				}
				else if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.PAN)
				{
					density = VCDataCalc.GetPannDensity(itemData.code);
				}
				else if (itemData.readerType != DorraLor.Core.FPPro.FPReaderType.FTS)
				{
					density = VCDataCalc.GetDensity(itemData.code);
				}

				if (density > 0)
				{
					if (itemData.readerType != DorraLor.Core.FPPro.FPReaderType.PAN && itemData.readerType != DorraLor.Core.FPPro.FPReaderType.GLS)
					{
						dblPeso = Math.Round(density * (itemData.length * itemData.quantity) / 1000, 3);
						pieceData.Peso = Convert.ToDouble(BrareRel.MeasurementUnits.FormatMass(dblPeso / itemData.quantity, false, -1, -1));
					}
				}
				else
				{
					pieceData.Peso = 0;
				}
				//peso vetro PAN
				density = 0.0;
				// Second pass, for glass and panels only: pesoMq is density × area / 1000,
				// PesoUnitario is pesoMq / 1000, and PesoTotale multiplies that by quantity.
				// Density 25 and area 2,000,000 give 50, so 0.05 per piece. All other types end
				// with 0 in both fields.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.GLS)
				{
					density = VCDataCalc.GetGlassDensity(itemData.code);
				}
				else if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.PAN)
				{
					density = VCDataCalc.GetPannDensity(itemData.code);
				}
				double pesoMq = 0;
				if (density > 0 )
				{
					pesoMq = Math.Round(density * (itemData.area) / 1000, 3); //Peso Mq
				}
					
				pieceData.PesoTotale = BrareRel.MeasurementUnits.FormatMass(pesoMq / 1000 * itemData.quantity, false, -1, -1); //Peso Totale
				pieceData.PesoUnitario = Convert.ToDouble(BrareRel.MeasurementUnits.FormatMass(pesoMq / 1000, false, -1, -1)); //Peso Mq

				#endregion

				string strPezzo = string.Empty;

				// Profiles prefer the bar code for Pezzo and use PieceID only when the bar code is
				// empty; all other types use PieceID.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LST || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA)
				{
					if (!string.IsNullOrEmpty(itemData.barCode))
					{
						strPezzo = BrareRel.FppUtility.ConvertNewId(itemData.barCode);
					}
					else
					{
						strPezzo = BrareRel.FppUtility.ConvertNewId(itemData.PieceID);
					}
				}
				else
				{
					strPezzo = BrareRel.FppUtility.ConvertNewId(itemData.PieceID);
				}

				pieceData.Pezzo = strPezzo;

				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPA || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA)
				{
					// Qt is the cutter quota read from Values at the index for the current cut
					// mode, with arched types using the arc table; other types leave it unset.
					pieceData.Qt = Math.Round(itemData.Values[VCDataCalc.GetValuesIdx_QuotaTroncatrice(ValuesIdxType.CuttingListArc, currCutMode)], 2);
				}
				else if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPT || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LST)
				{
					pieceData.Qt = Math.Round(itemData.Values[VCDataCalc.GetValuesIdx_QuotaTroncatrice(ValuesIdxType.CuttingList, currCutMode)], 2);
				}
				pieceData.IngombroMassimo = BrareRel.MeasurementUnits.FormatDistance(itemData.length, true, false, 2, -1, false, false);

				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.FTS)
				{
					pieceData.Quantita = (int)itemData.FMultiply;
				}
				else
				{
					pieceData.Quantita = itemData.quantity;
				}

				// Tipo drops the first five characters of the item label text, so a label shorter
				// than five characters makes Substring throw.
				pieceData.Tipo = itemData.ItemLabel.ToString().Substring(5).ToString();
				pieceData.Voce = itemData.item.ToString();
				pieceData.pieceType = itemData.readerType;
				pieceData.Classe = itemData.classType;

				#region Codici, Tratti

				// Fittings already set their codes in the treatment section above; every other
				// type shows the treatment code when present and keeps the raw code in
				// CodiceGrezzo.
				switch (itemData.readerType)
				{
					case DorraLor.Core.FPPro.FPReaderType.FTS:
						break;
					case DorraLor.Core.FPPro.FPReaderType.GLS:
					case DorraLor.Core.FPPro.FPReaderType.PAN:
						if (string.IsNullOrEmpty(itemData.TreatmentCode))
						{
							pieceData.Codice = itemData.code;
							pieceData.CodiceGrezzo = itemData.code;
						}
						else
						{
							pieceData.Codice = itemData.TreatmentCode;
							pieceData.CodiceGrezzo = itemData.code;
						}
						break;
					default:
						if (itemData.readerType != DorraLor.Core.FPPro.FPReaderType.FTS)
						{
							if (string.IsNullOrEmpty(itemData.TreatmentCode))
							{
								pieceData.Codice = itemData.code;
								pieceData.CodiceGrezzo = itemData.code;
							}
							else
							{
								pieceData.Codice = itemData.TreatmentCode;
								pieceData.CodiceGrezzo = itemData.code;
							}
						}
						break;
				}

				pieceData.Serie = itemData.series;
				pieceData.Utilizzo = FppTranslator.FppTranslatorMsg.ProfileUseLabels(itemData.usage.ToString());
				pieceData.TrattamentoEst = itemData.externalTreatment.ToString();
				pieceData.TrattamentoInt = itemData.internalTreatment.ToString();

				#endregion // Codici, Tratti

				pieceData.Arco = (itemData.isarc == 1);

				#region Sviluppo

				// The development length is picked from Values by measure reference: index 0 inner
				// flange, 1 inner chamber, 2 outer chamber, 3 outer flange, and 4 for anything
				// else, which covers INGOMBRO_MASSIMO; it is rounded to one decimal.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA)
				{
					float fldblsviluppo = (float)Math.Round(itemData.Values[4], 1);
					if (currMeasRef == BrareRel.EnumMeasureRef.ALETTA_INTERNA_2)
						fldblsviluppo = (float)Math.Round(itemData.Values[0], 1);
					else if (currMeasRef == BrareRel.EnumMeasureRef.CAMERA_INTERNA)
						fldblsviluppo = (float)Math.Round(itemData.Values[1], 1);
					else if (currMeasRef == BrareRel.EnumMeasureRef.CAMERA_ESTERNA)
						fldblsviluppo = (float)Math.Round(itemData.Values[2], 1);
					else if (currMeasRef == BrareRel.EnumMeasureRef.ALETTA_ESTERNA_2)
						fldblsviluppo = (float)Math.Round(itemData.Values[3], 1);
					pieceData.Sviluppo = BrareRel.MeasurementUnits.FormatDistance(fldblsviluppo, true, false, -1, -1, false, false);
				}
				#endregion

				#region Raggio, Corda

				// Calcola il raggio dell'arco della stringa
				List<BrareRel.ArcInfo> arcData = new List<BrareRel.ArcInfo>();
				// Radius and chord come from the first arc that GetArcData returns for the current
				// measure reference and mirroring; an empty result makes the index throw.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA)
				{
					arcData = BrareRel.DrawArc.GetArcData(itemData.Values, (int)itemData.ValuesNumber, currMeasRef, (int)itemData.ProfileMirroring);
					pieceData.Raggio = Convert.ToDouble(BrareRel.MeasurementUnits.FormatDistance(arcData[0].RadiusInMm, true, false, -1, -1, false, false));
				}

				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA)
				{
					pieceData.Corda = Convert.ToDouble(BrareRel.MeasurementUnits.FormatDistance(arcData[0].Chord, true, false, -1, -1, false, false));
				}

				#endregion

				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPT || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPA)
				{
					pieceData.IdBarra = itemData.BarId;
				}

				#region Numero, Lunghezza Barra

				// Bar length and bar count are known only when the call comes from GetDataOPTA
				// with cdPieces; otherwise both stay unset.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPT || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPA)
				{
					if (cdPieces != null)
						pieceData.LunghezzaBarra = Convert.ToDouble(BrareRel.MeasurementUnits.FormatDistance(cdPieces.LungBarra, true, false, -1, -1, false, false)).ToString();
				}

				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPT || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.OPA)
				{
					if (cdPieces != null)
						pieceData.NumeroBarre = cdPieces.NumBarre.ToString();
				}

				#endregion

				// The accessory type is written as the same string keys that DictFitType uses,
				// which InitDataLists and ManageIgnoreItem compare against.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.FTS)
				{
					DorraLor.Core.FPPro.FPAccessoryType fitType = (DorraLor.Core.FPPro.FPAccessoryType)itemData.Type;

					if (fitType == DorraLor.Core.FPPro.FPAccessoryType.GUARNIZIONI)
						pieceData.TipoAccessorio = "GUARNIZIONI";
					if (fitType == DorraLor.Core.FPPro.FPAccessoryType.ACCESSORI_A_METRO_LINEARE)
						pieceData.TipoAccessorio = "ACCESSORI_A_METRO_LINEARE";
					if (fitType == DorraLor.Core.FPPro.FPAccessoryType.ACCESSORI_A_METRO_QUADRO)
						pieceData.TipoAccessorio = "ACCESSORI_A_METRO_QUADRO";
					if (fitType == DorraLor.Core.FPPro.FPAccessoryType.ACCESSORI_A_PEZZO)
						pieceData.TipoAccessorio = "ACCESSORI_A_PEZZO";
				}

				#region Machinings

				// Aggiungo anche i machinings
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LST || itemData.readerType == DorraLor.Core.FPPro.FPReaderType.LSA)
				{
					// Machinings are listed by quota for the current cut mode and mirroring.
					// MacType 2 marks a machining with a quota and 1 a preview-only one;
					// machinings without a quota show the absolute label instead of a number.
					foreach (var machining in itemData.Machinings.OrderBy(d => VCDataCalc.GetMacQuota(d,itemData.ProfileMirroring, currCutMode)).ToList())
					{
						Model.MacData md = new Model.MacData();

						md.Descrizione = machining.Description + " (" + machining.VarName + ")";
						md.VarName = machining.VarName;
						md.Lavorazioni = machining.Name;

						if (machining.NeedQuote == 1)
						{
							md.MacType = "2";       // Macchinino a quota
						}
						else
						{
							md.MacType = "1";       // Solo preview
						}

						md.Reverse = machining.ReverseMachining.ToString();

						if (machining.NeedQuote == 1)
						{
							double quota = VCDataCalc.GetMacQuota(machining, itemData.ProfileMirroring, currCutMode);
							md.Quota = BrareRel.MeasurementUnits.FormatDistance(quota, true, false, 2, 3, false, false);
						}
						else
						{
							md.Quota = "(" + FppTranslator.FppTranslatorMsg.GetValue("ASSOLUTA", "") + ")";
						}

						// The machine label is the manual label when MachiningType is -1, and MRX
						// when the name contains .MRX. Otherwise it is the machining's machine
						// name, marked " [~]" when the item has a different, non-empty machine
						// name and the mirroring differs.
						if (machining.MachiningType == -1)
						{
							md.Macchina = "(" + FppTranslator.FppTranslatorMsg.GetValue("MANUALE", "") + ")";
						}
						else if (machining.Name.Contains(".MRX"))
						{
							md.Macchina = "(MRX)";
						}
						else
						{
							if (itemData.MachineName.Length > 0 && itemData.MachineName.CompareTo(machining.MachineName) != 0)
							{
								if (itemData.ProfileMirroring != machining.ProfileMirroring) // Se il codice arriva mirrato it.fcode.MachineName è assegnato alla fine, altrimenti è quello iniziale
								{
									md.Macchina = machining.MachineName + " [~]"; // Se mirrato
								}
								else
								{
									md.Macchina = machining.MachineName;
								}
							}
							else
							{
								md.Macchina = machining.MachineName;
							}
						}

						pieceData.Lavorazioni.Add(md);
					}
					// ContieneLavorazioni holds the number of machinings, zero when the item has
					// none.
					pieceData.ContieneLavorazioni = pieceData.Lavorazioni.Count;
				}

				#endregion // Lavorazioni (macchinini)

				#region Immagini Profilo
				// Fitting images use the same DXF, JPG, BMP priority as the preview path. DXF
				// files are rendered at both sizes; JPG and BMP files are stretched onto a square
				// bitmap, large first, then loaded again and drawn small. Each bitmap is saved as
				// PNG into a MemoryStream rewound to 0, and OnLoad makes the BitmapImage read it
				// fully at EndInit.
				if (itemData.readerType == DorraLor.Core.FPPro.FPReaderType.FTS)
				{
					string filePathDxf = FPProIni.System.FitPicsPath + itemData.brand + "\\" + itemData.series + "\\" + PurgeExtraCharInFitting(itemData.code) + ".dxf";
					string filePathJpg = FPProIni.System.FitPicsPath + itemData.brand + "\\" + itemData.series + "\\" + PurgeExtraCharInFitting(itemData.code) + ".jpg";
					string filePathBmp = FPProIni.System.FitPicsPath + itemData.brand + "\\" + itemData.series + "\\" + PurgeExtraCharInFitting(itemData.code) + ".bmp";
					if (File.Exists(filePathDxf))
					{
						System.Drawing.Image imageProfiloImage = new BrareRel.DxfDocument().CreateImageFromFile(filePathDxf, IMAGE_HL, IMAGE_HL, true, false, false, 0, null,false);

						MemoryStream ms = new MemoryStream();
						imageProfiloImage.Save(ms, ImageFormat.Png);
						ms.Position = 0;

						pieceData.ImmagineProfilo.BeginInit();
						pieceData.ImmagineProfilo.StreamSource = ms;
						pieceData.ImmagineProfilo.CacheOption = BitmapCacheOption.OnLoad;
						pieceData.ImmagineProfilo.EndInit();

						System.Drawing.Image imageProfiloImageBig = new BrareRel.DxfDocument().CreateImageFromFile(filePathDxf, IMAGE_HL_BIG, IMAGE_HL_BIG, true, false, false, 0, null, false);

						MemoryStream msBig = new MemoryStream();
						imageProfiloImageBig.Save(msBig, ImageFormat.Png);
						msBig.Position = 0;

						pieceData.ImmagineProfiloGrande.BeginInit();
						pieceData.ImmagineProfiloGrande.StreamSource = msBig;
						pieceData.ImmagineProfiloGrande.CacheOption = BitmapCacheOption.OnLoad;
						pieceData.ImmagineProfiloGrande.EndInit();
					}
					else if (File.Exists(filePathJpg))
					{
						Bitmap bmpOriginal = new Bitmap(filePathJpg);

						Bitmap bmpNew = new Bitmap(IMAGE_HL_BIG, IMAGE_HL_BIG);
						Graphics gfx = Graphics.FromImage(bmpNew);
						gfx.DrawImage(bmpOriginal, new Rectangle(0, 0, IMAGE_HL_BIG, IMAGE_HL_BIG));

						MemoryStream msBig = new MemoryStream();
						bmpNew.Save(msBig, ImageFormat.Png);
						msBig.Position = 0;

						pieceData.ImmagineProfiloGrande.BeginInit();
						pieceData.ImmagineProfiloGrande.StreamSource = msBig;
						pieceData.ImmagineProfiloGrande.CacheOption = BitmapCacheOption.OnLoad;
						pieceData.ImmagineProfiloGrande.EndInit();

						bmpOriginal = new Bitmap(filePathJpg);

						bmpNew = new Bitmap(IMAGE_HL, IMAGE_HL);
						gfx = Graphics.FromImage(bmpNew);
						gfx.DrawImage(bmpOriginal, new Rectangle(0, 0, IMAGE_HL, IMAGE_HL));

						MemoryStream ms = new MemoryStream();
						bmpNew.Save(ms, ImageFormat.Png);
						ms.Position = 0;

						pieceData.ImmagineProfilo.BeginInit();
						pieceData.ImmagineProfilo.StreamSource = ms;
						pieceData.ImmagineProfilo.CacheOption = BitmapCacheOption.OnLoad;
						pieceData.ImmagineProfilo.EndInit();
					}
					else if (File.Exists(filePathBmp))
					{
						Bitmap bmpOriginal = new Bitmap(filePathBmp);

						Bitmap bmpNew = new Bitmap(IMAGE_HL_BIG, IMAGE_HL_BIG);
						Graphics gfx = Graphics.FromImage(bmpNew);
						gfx.DrawImage(bmpOriginal, new Rectangle(0, 0, IMAGE_HL_BIG, IMAGE_HL_BIG));

						MemoryStream msBig = new MemoryStream();
						bmpNew.Save(msBig, ImageFormat.Png);
						msBig.Position = 0;

						pieceData.ImmagineProfiloGrande.BeginInit();
						pieceData.ImmagineProfiloGrande.StreamSource = msBig;
						pieceData.ImmagineProfiloGrande.CacheOption = BitmapCacheOption.OnLoad;
						pieceData.ImmagineProfiloGrande.EndInit();

						bmpOriginal = new Bitmap(filePathBmp);

						bmpNew = new Bitmap(IMAGE_HL, IMAGE_HL);
						gfx = Graphics.FromImage(bmpNew);
						gfx.DrawImage(bmpOriginal, new Rectangle(0, 0, IMAGE_HL, IMAGE_HL));

						MemoryStream ms = new MemoryStream();
						bmpNew.Save(ms, ImageFormat.Png);
						ms.Position = 0;

						pieceData.ImmagineProfilo.BeginInit();
						pieceData.ImmagineProfilo.StreamSource = ms;
						pieceData.ImmagineProfilo.CacheOption = BitmapCacheOption.OnLoad;
						pieceData.ImmagineProfilo.EndInit();
					}
				}
				else
				{
					// Other types render their DXF from DxfPath at both sizes, large first, with
					// the orientation and flip flags that GetInfoImgDXF works out for the item.
					Model.InfoImgDXF info = VCDataCalc.GetInfoImgDXF(itemData, IMAGE_HL, IMAGE_HL_BIG);
					System.Drawing.Image imHLBig = new BrareRel.DxfDocument().CreateImageFromFile(Path.Combine(FPProIni.System.DxfPath, itemData.dxfFile), IMAGE_HL_BIG, IMAGE_HL_BIG, info.orientation, info.leftRight, info.upDown, 0, null, false);

					MemoryStream msBig = new MemoryStream();
					imHLBig.Save(msBig, ImageFormat.Png);
					msBig.Position = 0;

					pieceData.ImmagineProfiloGrande.BeginInit();
					pieceData.ImmagineProfiloGrande.StreamSource = msBig;
					pieceData.ImmagineProfiloGrande.CacheOption = BitmapCacheOption.OnLoad;
					pieceData.ImmagineProfiloGrande.EndInit();

					System.Drawing.Image imHL = new BrareRel.DxfDocument().CreateImageFromFile(Path.Combine(FPProIni.System.DxfPath, itemData.dxfFile), IMAGE_HL, IMAGE_HL, info.orientation, info.leftRight, info.upDown, 0, null, false);

					MemoryStream ms = new MemoryStream();
					imHL.Save(ms, ImageFormat.Png);
					ms.Position = 0;

					pieceData.ImmagineProfilo.BeginInit();
					pieceData.ImmagineProfilo.StreamSource = ms;
					pieceData.ImmagineProfilo.CacheOption = BitmapCacheOption.OnLoad;
					pieceData.ImmagineProfilo.EndInit();
				}
				#endregion // Immagini Profilo
			}
			catch (Exception ex)
			{
				FppLogManager.LogManager.WriteLogException("(VCDataManager) ConvertToPieceData - " + ex.Message + "\n\t--> " + ex.StackTrace);
				throw;
			}

			return pieceData;
		}
		
		/// <summary>
		/// Draws a 100 × 10 strip where each percent is one pixel column, laid side by side: green
		/// for use, gold for reusable, gray for scrap. With 70, 20 and 10, columns 0–69 are green,
		/// 70–89 gold and 90–99 gray. A fractional percent paints one extra column, which the next
		/// colour repaints because its start is truncated. Percentages summing past 100 make
		/// SetPixel throw for x of 100 or more.
		/// </summary>
		public BitmapImage CreateBarGraph(Double utilizzo, Double recupero, Double perdere)
		{
			BitmapImage image = new BitmapImage();
			
			Bitmap bmp = new Bitmap(100, 10);
			
			int currentSize = 0;
		
			for (int x = currentSize; x < bmp.Width * utilizzo / 100; x++)
			{
				for (int y = 0; y < bmp.Height; y++)
				{
					bmp.SetPixel(x, y, System.Drawing.Color.Green);
				}
			}


			currentSize = (int)(bmp.Width * utilizzo / 100);

			for (int x = currentSize; x < bmp.Width * recupero / 100 + currentSize; x++)
			{
				for (int y = 0; y < bmp.Height; y++)
				{
					bmp.SetPixel(x, y, System.Drawing.Color.Gold);
				}
			}

			currentSize = currentSize + (int)(bmp.Width * recupero / 100);

			for (int x = currentSize; x < bmp.Width * perdere / 100 + currentSize; x++)
			{
				for (int y = 0; y < bmp.Height; y++)
				{
					bmp.SetPixel(x, y, System.Drawing.Color.Gray);
				}
			}			

			currentSize = currentSize + (int)(bmp.Width * perdere / 100);

			MemoryStream ms = new MemoryStream();
			bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			ms.Position = 0;
			image.BeginInit();
			image.StreamSource = ms;
			image.EndInit();
			return image;
		}

		/// <summary>
		/// Removes \ / : * ? &lt; &gt; | from a code so it can serve as a file name, with the same
		/// pattern as the preview paths in ConvertToPieceData.
		/// </summary>
		private string PurgeExtraCharInFitting(string codeToClean)
		{
			return Regex.Replace(codeToClean, "[\\/:*?><|\\\\]", "");
		}

	}
}
