/*
 * Builds a C1 preview table that lists the glass or panel pieces of one job item, and adds that
 * table to the document body. The constructor first picks the job's full or selected glass or
 * panel list, sorted by item, ous and code. It then merges pieces of the current item that agree
 * on series, code, treatment, ous, label (unless labels are ignored) and dimension values into
 * single entries with summed area, perimeter and quantity. Those entries are grouped by code and
 * treatment, and each group gets a summary RenderProfile with totals. Below it come a
 * rectangular-pieces table and an off-square table, both read from the unmerged list. The
 * printable-class list must be loaded before merging, because CheckIfClassIsPrintable searches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.C1Preview;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpPro.Dal_m.BL;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Reports.Drawings;
using FppTranslator;
using DorraLor.Core.FPPro;
using DorraLor.FpReport.Wpf.CC;
using BrareRel;

namespace DorraLor.FpReport.Reports
{
	public class RenderStyleGlassPan : RenderGPBase
	{
		/// <summary>
		/// Decides which job lists, translation keys and density cache are used; the constructor
		/// overwrites it from its argument.
		/// </summary>
		FPReaderType _printType = FPReaderType.Glass;
		const Int32 TOT_COLS = 12;
		/// <summary>
		/// Assigned only once the merged list is non-empty; StyleRender reads the item's DXF from
		/// it.
		/// </summary>
		DataSources.JobItemInfo _jobItemInfo = null;



		private MainMenuExp _mainMenuExp = null;
		/// <summary>
		/// Filled from QueryHandler in the constructor and searched by class name in
		/// CheckIfClassIsPrintable.
		/// </summary>
		private List<GruppiStampaInfo> _lstPrintableClass = null;
		/// <summary>
		/// Set from the glass or panel checkbox and left false for Dog; when true, merging also
		/// compares classType, may skip the label, and each group gets a class title row.
		/// </summary>
		private bool _sp_PrintByClass;
        private bool _sp_PrintDivByClass;

		/// <summary>
		/// Zero means all items of the job with compact square rows; any other value switches to
		/// the ...Selected lists and to extended-size square rows.
		/// </summary>
		public double _deltaHeader = 0;

		//------------------
		public RenderStyleGlassPan()
		{
		}

		//------------------
		public RenderStyleGlassPan(C1PrintDocument doc, DataSources.JobItemInfo jobItemInfo, Int32 pgNo, Int32 totPges, MainMenuExp mainMenuExp, FPReaderType printType, double deltaHeader = 0)
			: base(5, TOT_COLS, jobItemInfo, mainMenuExp)
		{
			_printType = printType;
			_deltaHeader = deltaHeader;
			// I dati di DB vengono ordinati per item+ous+code
			List<FPProItemData> profileList = new List<FPProItemData>();
			//------------------
			if (_printType == FPReaderType.Glass)
			{
				if (deltaHeader == 0)
				{
					profileList = CurrentJob.GLSItems.OrderBy(x => x.item).ThenBy(x => x.ous).ThenBy(x => x.code).ToList();
				}
				else
				{
					profileList = CurrentJob.GLSItemsSelected.OrderBy(x => x.item).ThenBy(x => x.ous).ThenBy(x => x.code).ToList();
				}
			}
			if (_printType == FPReaderType.Pan)
			{
				if (deltaHeader == 0)
				{
					profileList = CurrentJob.PANItems.OrderBy(x => x.item).ThenBy(x => x.ous).ThenBy(x => x.code).ToList();
				}
				else
				{
					profileList = CurrentJob.PANItemsSelected.OrderBy(x => x.item).ThenBy(x => x.ous).ThenBy(x => x.code).ToList();
				}
			}


			//---------------
			_mainMenuExp = mainMenuExp;

			// The MySQL string replaces the default one when DbType says MySQL; QueryHandler must
			// be initialised before GetAllPrintableClass is called.
			string strConn = FPPDbConnIni.FPPro.ConnectionString;
			if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
			{
				strConn = FPPDbConnIni.FPProMySql.ConnectionString;
			}

			QueryHandler.InitQueryHandler(strConn, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
			// creazione elenco classi profilo stampabili
			_lstPrintableClass = QueryHandler.GetAllPrintableClass();


			List<FPProItemData> uniqueProfileList = new List<FPProItemData>();
            

			int currIdx = 0;
			DrawPageOptions renderOpt;

			// Sets the page key, the ignore-label flag and the by-class flags; page options below
			// are read with this key, so this switch must come first.
			switch (_printType)
			{
				case FPReaderType.Glass:
					_sp_printPage = "RENDERGLASSLIST";
					_sp_PrintNotLabel = _mainMenuExp.chkIgnoreItem_gls.IsChecked.Value;
					_sp_PrintByClass = _mainMenuExp.chkPrintGlsByClass.IsChecked.Value;
					_sp_PrintDivByClass = _mainMenuExp.chkPrintGlsDivByClass.IsChecked.Value;

					break;
				case FPReaderType.Pan:
					_sp_printPage = "RENDERPANNLIST";
					_sp_PrintNotLabel = _mainMenuExp.chkIgnoreItem_pan.IsChecked.Value;
					_sp_PrintByClass = _mainMenuExp.chkPrintPanByClass.IsChecked.Value;
					_sp_PrintDivByClass = _mainMenuExp.chkPrintPanDivByClass.IsChecked.Value;
					break;
                case FPReaderType.Dog:
					_sp_printPage = "RENDERREPORTDOGHE";
					break;
			}

			renderOpt = ConfigRead.ReadPageDrawOpt(_sp_printPage, "PAGEOPTIONS");

			_currentRegularFontSize = renderOpt.pageFontSize;
			_currentRegularLineWidth = renderOpt.pageLineDrawWidth;

			//---------------------------

			foreach (FPProItemData profile in profileList)
			{
				// A tmpProfile whose series and code are both empty is the marker for "no merged
				// entry matched this piece".
				string profileClassType = profile.classType;
				FPProItemData tmpProfile = new FPProItemData();
				tmpProfile.series = "";
				tmpProfile.code = "";
				if (CheckIfClassIsPrintable(profileClassType))
				{
					if (profile.item == jobItemInfo.item)
					{

						if (_sp_PrintByClass)
						{
							foreach (FPProItemData uniqueProfile in uniqueProfileList)
							{
								if (uniqueProfile.series == profile.series &&
									uniqueProfile.code == profile.code &&
									uniqueProfile.classType == profile.classType)
								{

									// When _sp_PrintNotLabel is set, the label comparison is
									// skipped, so pieces with different labels can merge.
									if (((_sp_PrintNotLabel || uniqueProfile.ItemLabel == profile.ItemLabel)) &&
										uniqueProfile.treatment.name == profile.treatment.name &&
										uniqueProfile.treatment.color == profile.treatment.color &&
										uniqueProfile.ous == profile.ous)
									{
										bool isTheSame = true;
										int counter = 0;
										// Indices 0 and 1 are only counted, never compared;
										// indices 2 to 19 must agree within 0.01, so 1200.004 and
										// 1200.009 match while 1200.00 and 1200.02 do not.
										for (int i = 0; isTheSame && i < 20; i++)
										{
											if (i < 2)
											{
												counter++;
											}
											else
											{
												if (MathUtility.EQ(uniqueProfile.Values[i], profile.Values[i], 0.01))
												{
													counter++;
													// tmpProfile holds the candidate only while values
													// keep agreeing; on the first mismatch it is reset,
													// so the next candidate starts from the empty
													// marker.
													tmpProfile = uniqueProfile;
												}
												else
												{
													isTheSame = false;
													tmpProfile = new FPProItemData();
													break;
												}
											}
										}
										if (isTheSame)
										{
											break;
										}
									}
								}
							}
						}
						else
						{
							foreach (FPProItemData uniqueProfile in uniqueProfileList)
							{
								if (uniqueProfile.series == profile.series &&
									uniqueProfile.code == profile.code &&
									uniqueProfile.code == profile.code &&
									uniqueProfile.treatment.color == profile.treatment.color &&
									uniqueProfile.ItemLabel == profile.ItemLabel &&
                                    uniqueProfile.treatment.name == profile.treatment.name &&
									uniqueProfile.ous == profile.ous)
								{
									bool isTheSame = true;
									int counter = 0;

									// The bound is the existing entry's ValuesNumber; if it is 2
									// or less nothing is compared, tmpProfile stays empty and the
									// piece is added as a new entry.
									for (int i = 0; isTheSame && i < uniqueProfile.ValuesNumber; i++)
									{
										if (i < 2)
										{
											counter++;
										}
										else
										{
											if (MathUtility.EQ(uniqueProfile.Values[i], profile.Values[i], 0.01))
											{
												counter++;
												tmpProfile = uniqueProfile;
											}
											else
											{
												isTheSame = false;
												tmpProfile = new FPProItemData();
												break;
											}
										}
									}
									if (isTheSame)
									{
										break;
									}
								}
							}
						}
						// No match was found, so the piece starts a new merged entry.
						if ((tmpProfile.series == "") && (tmpProfile.code == ""))
						{
							if (_printType == FPReaderType.Dog)
							{
								uniqueProfileList.Add(profile);
							}
							else
							{
								uniqueProfileList.Add(profile);
								FPProItemData tmpProfile1 = uniqueProfileList.Last();
								uniqueProfileList.Remove(tmpProfile1);
								tmpProfile1.area = profile.area;
								tmpProfile1.perimeter = profile.perimeter;
								tmpProfile1.quantity = profile.quantity;
								uniqueProfileList.Add(tmpProfile1);
							}
						}
						else
						{
							if (_printType != FPReaderType.Dog)
							{
								// For a match, a new FPProItemData built from it replaces the old
								// entry at the end of the list with summed totals: areas 0.5 and
								// 0.5 and quantities 1 and 2 give area 1.0 and quantity 3.
								FPProItemData tmpProfile1 = new FPProItemData(tmpProfile);
								uniqueProfileList.Remove(tmpProfile);

								tmpProfile1.area = tmpProfile1.area + profile.area;
								tmpProfile1.perimeter = tmpProfile1.perimeter + profile.perimeter;
								tmpProfile1.quantity += profile.quantity;
								uniqueProfileList.Add(tmpProfile1);
							}
						}
					}
				}
			}


			// Nothing belongs to this item or every class is non-printable; the table is then
			// never attached to the document.
			if (uniqueProfileList.Count == 0) return;



			_jobItemInfo = jobItemInfo;
			
			// Images in cells are stretched to fit and centred horizontally.
			this.CellStyle.ImageAlign.StretchHorz = true;
			this.CellStyle.ImageAlign.StretchVert = true;
			this.CellStyle.ImageAlign.BestFit = true;

			this.CellStyle.ImageAlign.AlignHorz = C1.C1Preview.ImageAlignHorzEnum.Center;
			//colonna 0
			this.Cells[2, 0].SpanCols = TOT_COLS;
			//stile separatore sezioni
			this.Cells[2, 0].CellStyle.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
			//riga titolo
			this.Cells[3, 0].SpanCols = TOT_COLS;
			//colonna task
			this.Cells[1, 0].SpanCols = TOT_COLS;

			this.Cols[0].Width = 15;
			this.Cols[1].Width = 40;
			this.Cols[2].Width = 15;
			this.Cols[3].Width = 10;
			this.Cols[4].Width = 20;
			this.Cols[5].Width = 1;
			this.Cols[6].Width = 1;

			this.Cols[10].Width = 25;
			this.Cols[11].Width = 10;
            //------------------
			this.Cols[7].CellStyle.Padding.Left = 1;
			this.Cols[0].CellStyle.Padding.Left = 1;
			//------------------
			int rowIdx = this.Rows.Count - 2;
			this.Rows.Insert(++rowIdx);

			//-------------
			var lstGroupedByProfileType = from FPProItemData in uniqueProfileList
										  group FPProItemData by new { FPProItemData.code, FPProItemData.treatment.name, FPProItemData.treatment.color };

			foreach (var listOfProfileTypes in lstGroupedByProfileType)
			{
				// Get First Element
				FPProItemData singleProfile = listOfProfileTypes.First();
				// The class title uses the first entry's classType, with a glass or panel prefix.
				if (_sp_PrintByClass)
				{
					this.Rows.Insert(++rowIdx);
					this.Cells[rowIdx, 0].SpanCols = TOT_COLS;
                    string strPosTitle = string.Empty;
					switch (_printType)
					{
						case FPReaderType.Glass:
							strPosTitle = FppTranslatorMsg.GetValue("VETRI", "");
							break;
						case FPReaderType.Pan:
							strPosTitle = FppTranslatorMsg.GetValue("PANNELLI", "");
							break;
						case FPReaderType.Dog:
							break;
					}
					this.Cells[rowIdx, 0].Text = strPosTitle + "-" + FppTranslatorMsg.GetValue("CLASSE", "") + " " + singleProfile.classType;
				}
				//------------------			
				this.Rows.Insert(++rowIdx);
				bool printAlternate = true;
				this.Cells[rowIdx, 0].SpanCols = TOT_COLS;
				double area = 0;
				double perimeter = 0;
				double weight = 0;
				double density = 0;
				int localQuantity = 0;

				foreach (FPProItemData allElemntsInGroup in listOfProfileTypes)
				{
					localQuantity += allElemntsInGroup.quantity;
					// With SinglePieceFlag the stored area and perimeter are summed as they are;
					// otherwise each is multiplied by quantity, so area 0.6 with quantity 3 adds
					// 1.8.
					if (FPProIni.General.SinglePieceFlag)
					{
						area += allElemntsInGroup.area;
						perimeter += allElemntsInGroup.perimeter;
					}
					else
					{
						area += allElemntsInGroup.area * allElemntsInGroup.quantity;
						perimeter += allElemntsInGroup.perimeter * allElemntsInGroup.quantity;
					}

					if (_printType == FPReaderType.Glass)
					{
						// Density is looked up for each entry; the last value found stays in
						// density and is passed on to the square and off-square table drawers.
						density = DataSources.Cache.ProfileCache.GetGlassDensity(allElemntsInGroup.code);

					}
					else if (_printType == FPReaderType.Pan)
					{
						density = DataSources.Cache.ProfileCache.GetPannDensity(allElemntsInGroup.code);
					}
					if (density > 0) 
					{
						// Weight always uses area times quantity, whatever SinglePieceFlag says,
						// and is rounded to 3 decimals per entry: density 2.5, area 4 and quantity
						// 2 add 0.02.
						weight += Math.Round(density * (allElemntsInGroup.area * allElemntsInGroup.quantity) / 1000, 3);
					}
				}

				currIdx += localQuantity;
				RenderProfileStructData tmpFormatData = new RenderProfileStructData();

				// Singola is filled from the job item quantity only when this checkbox is ticked.
				if (_mainMenuExp.chkGlsSeparateFromItemLstOne.IsChecked.Value)
				{
					tmpFormatData.Singola = jobItemInfo.quantity;
				}
				tmpFormatData.currentRegularLineWidth = _currentRegularLineWidth;
				tmpFormatData.totNumbPieces = localQuantity;
				tmpFormatData.totArea = area;
				tmpFormatData.totPerimetro = perimeter;
				// The summed weight is divided by 1000 again, so the 0.02 above becomes 0.00002.
				tmpFormatData.totWeight = weight / 1000;
				tmpFormatData.dxfFile = singleProfile.dxfFile;
				tmpFormatData.series = singleProfile.series;
				tmpFormatData.code = singleProfile.code;
				tmpFormatData.externalTreatment = singleProfile.treatment;
				tmpFormatData.Description = singleProfile.Description;
				RenderProfile renderProfile = new RenderProfile(tmpFormatData, _sp_printPage, "RENDERPROFILE");
				this.Rows.Insert(++rowIdx);
				this.Cells[rowIdx, 0].RenderObject = renderProfile;
				// This row spans Cols.Count rather than TOT_COLS.
				this.Cells[rowIdx, 0].SpanCols = this.Cols.Count;

				//-----------------------------
				this.Rows.Insert(++rowIdx);
				this.Cells[rowIdx, 0].SpanCols = TOT_COLS;

				// The rectangular title and header rows appear only when the group's first entry
				// has ous 0.
				if (singleProfile.ous == 0)
				{
                    string strPosTitleSquare = string.Empty;
					switch (_printType)
					{
						case FPReaderType.Glass:
							strPosTitleSquare = FppTranslatorMsg.GetValue("ID_ELENCO_VETRI_RETTANGOLARI", "");
							break;
						case FPReaderType.Pan:
							strPosTitleSquare = FppTranslatorMsg.GetValue("ID_ELENCO_PANNELLI_RETTANGOLARI", "");
							break;
						case FPReaderType.Dog:
							break;
					}
					FppUtility.RepStyle.SetBoldCellStyle(this.Cells[rowIdx, 0], strPosTitleSquare, false, AlignVertEnum.Center, AlignHorzEnum.Center, _currentRegularFontSize);
					this.Rows.Insert(++rowIdx);
					this.Cells[rowIdx, 0].SpanCols = TOT_COLS;
					this.Cells[rowIdx, 0].RenderObject = DrawSquareTableHeader(_currentRegularFontSize, _sp_printPage);


				}
				//-----------------------------
				printAlternate = true;
				int localCounter = 0;

				// Reads the unmerged profileList, so every matching piece gets its own row; it
				// also checks series, item and treatment description, none of which are in the
				// group key.
				foreach (FPProItemData profile in profileList)
				{
					if ((profile.code == singleProfile.code) &&
						(profile.series == singleProfile.series) &&
						(profile.item == singleProfile.item) &&
						(profile.treatment.name == singleProfile.treatment.name) &&
						(profile.treatment.color == singleProfile.treatment.color) &&
						(profile.treatment.description == singleProfile.treatment.description) &&
						(profile.ous == 0))
					{
						this.Rows.Insert(++rowIdx);
						this.Cells[rowIdx, 0].SpanCols = TOT_COLS;

						// Extended-size rows are used only when a non-zero deltaHeader selected
						// the ...Selected lists.
						bool isExtendedsize = true;
						if (_deltaHeader == 0)
						{
							isExtendedsize = false;
						}
						this.Cells[rowIdx, 0].RenderObject = DrawSquareTableData(profile, printAlternate, density, _currentRegularFontSize, _sp_printPage, isExtendedsize);
						this.Cells[rowIdx, localCounter].Style.ImageAlign.KeepAspectRatio = true;
						// Consecutive square rows flip printAlternate, so adjacent rows alternate.
						printAlternate = !printAlternate;
					}
				}

				//-----------------------------
				printAlternate = false;
				//-----------------------------
				{
					//-----------------------------
					List<FPProItemData> lstOfOffSquare = new List<FPProItemData>();
					//-----------------------------
					foreach (FPProItemData profile in profileList)
					{
						if (profile.code == singleProfile.code &&
							profile.series == singleProfile.series &&
							profile.item == singleProfile.item &&
							(profile.treatment.name == singleProfile.treatment.name) &&
							(profile.treatment.color == singleProfile.treatment.color) &&
							(profile.treatment.description == singleProfile.treatment.description) &&
							(profile.ous != 0))
						{
							lstOfOffSquare.Add(profile);
						}
					}
					//-----------------------------
					this.Rows.Insert(++rowIdx);
					this.Cells[rowIdx, 0].SpanCols = TOT_COLS;
					//
					if (lstOfOffSquare.Count > 0)
					{
                        string strTitleOffSquare = string.Empty;
						switch (_printType)
						{
							case FPReaderType.Glass:
								strTitleOffSquare = FppTranslatorMsg.GetValue("ID_ELENCO_VETRI_FUORI_SQUADRO", "");
								break;
							case FPReaderType.Pan:
								strTitleOffSquare = FppTranslatorMsg.GetValue("ID_ELENCO_PANNELLI_FUORI_SQUADRO", "");
								break;
							case FPReaderType.Dog:
								break;
						}
						FppUtility.RepStyle.SetBoldCellStyle(this.Cells[rowIdx, 0], strTitleOffSquare, false, AlignVertEnum.Center, AlignHorzEnum.Center, _currentRegularFontSize);
					}
					//------
					printAlternate = true;
					//------
					int cicle = 1;
					//-----------------------------
					for (int i = 0; i < lstOfOffSquare.Count; i += cicle)
					{
						FPProItemData profile = new FPProItemData();
						if (i < lstOfOffSquare.Count)
						{
							profile = lstOfOffSquare[i];
						}
						this.Rows.Insert(++rowIdx);
						this.Cells[rowIdx, 0].SpanCols = TOT_COLS;
						// A piece with a null barCode leaves an empty row; printAlternate is never
						// flipped in this loop.
						if (cicle == 1 && profile.barCode != null)
						{
							RenderTable offSquareTable = DrawOffSquareTable(_currentRegularFontSize, _sp_printPage, profile, printAlternate, density, _mainMenuExp.chkGlsSeparateFromItemLstOne.IsChecked.Value, jobItemInfo.quantity);
							this.Cells[rowIdx, 0].RenderObject = offSquareTable;
						}
					}
					// Two bordered spacer rows close the off-square section.
					if (lstOfOffSquare.Count > 0)
					{
						this.Rows.Insert(++rowIdx);
						this.Cells[rowIdx, 0].SpanCols = TOT_COLS;
						this.Cells[rowIdx, 0].CellStyle.Borders.All = C1.C1Preview.LineDef.Default;

						//------
						this.Rows.Insert(++rowIdx);
						this.Cells[rowIdx, 0].SpanCols = TOT_COLS;
						this.Cells[rowIdx, 0].CellStyle.Borders.All = C1.C1Preview.LineDef.Default;
					}

				}
			}
			// Reached only when at least one merged entry exists.
			doc.Body.Children.Add(this);
		}

		//------------------
		private RenderTable StyleRender()
		{
			// Puts the job item's DXF image in cell (0,1), with that column's width set to
			// FppUtility.RepWidth and the aspect ratio kept; it needs _jobItemInfo, which is set
			// only after merging succeeds.
			RenderTable rt = new RenderTable(1, 1);
			rt.Cols[1].Width = FppUtility.RepWidth;
			RenderImage ri = new RenderImage(_jobItemInfo.GetDxf(null));
			rt.Cells[0, 1].RenderObject = ri;
			rt.Cells[0, 1].Style.ImageAlign.KeepAspectRatio = true;
			
			return rt;
		}

		private bool CheckIfClassIsPrintable(string profileClassName)
		{
			// The menu's ListPrintableClasses is called with the class name before the lookup.
			_mainMenuExp.ListPrintableClasses(profileClassName);
			// Returns false only when the class is listed and marked non-printable; a class that
			// is not in the list, or one that is printable, returns true.
			var tmpClassName = _lstPrintableClass.Find(grpStmpInfo => grpStmpInfo.ClassName == profileClassName);
			if (tmpClassName != null)
			{
				if (!tmpClassName.IsPrintable)
				{
					return false;
				}
			}
			return true;
		}
		//-----------------------------	

	}
}
