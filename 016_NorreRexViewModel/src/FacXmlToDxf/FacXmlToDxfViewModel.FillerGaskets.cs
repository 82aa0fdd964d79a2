/*
 * Lays one MntTrv's fitting gaskets into its drawing data and into TentList as DXF symbols,
 * colored rectangles and quotes. When the piece is drawn rotated, its border and gaskets are first
 * turned back and lifted so no y value is negative. Gaskets are then split at the component
 * joints, and each part is classed by the border side it touches and trimmed by half the joint
 * size. Gaskets are drawn in list order, and each one's outward offset and symbol placement depend
 * on the gaskets drawn before it. SelectedMntTrv, AddedGasketFitting and
 * _gasketFittingUsableColors are changed in place, so color choices and joint lists carry over to
 * the caller.
 */
using System;

using System.Collections.Generic;
using System.Linq;


using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using BrareRel;

namespace NorreRex.ViewModel.FacXmlToDxf
{
	public partial class FacXmlToDxfViewModel : ViewModelBase
	{
		/// <summary>
		/// Gasket thickness defaults to 6 drawing units; it sets both the outward step between
		/// stacked gaskets and the width of the colored rectangle drawn on the main view.
		/// </summary>
		private void AddFillerGaskets(ref BrareRel.TentitiesList TentList, ref MntTrv SelectedMntTrv, BrareRel.LDPOINT MntTrvOrigin, ref System.Collections.Generic.List<Gasket_Fittings_Data> AddedGasketFitting, ref System.Collections.Generic.List<System.Tuple<int, int>> _gasketFittingUsableColors, ref MntTrvDrawDataList outMntTrvListDD, int layerMntIndex, string FitPicsDir, double SelectedPieceAngle, double scaleFactor, int spessoreGasket = 6)
		{
			bool bIsMNT = false;
			// Any type other than CM_MONTANTE is handled by the "traverso" branches below.
			if (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
			{//Médiane
				bIsMNT = true;
			}

			//Traverse SelectedPieceAngle in the case that the piece depth is edited (mainImageView rotated)
			double rotateAngle = 0;
			// rotateAngle turns the piece back to its reference angle: 90 for a montante, 0
			// otherwise. For example, a montante at 75 degrees gives 15, and a traverso at 10
			// degrees gives -10. At the reference angle it stays 0.
			if (bIsMNT == true && SelectedPieceAngle != 90)
			{
				rotateAngle = 90 - SelectedPieceAngle;
			}
			else if (bIsMNT == false && SelectedPieceAngle != 0)
			{
				rotateAngle = 0 - SelectedPieceAngle;
			}

			MntTrvPathVertex borderLeftTopMnt;
			MntTrvPathVertex borderRightTopMnt;
			MntTrvPathVertex borderRightBottomMnt;
			MntTrvPathVertex borderLeftBottomMnt;
			if (bIsMNT)
			{
				// A montante takes its four corners from path vertices 0 to 3 in order. Anything
				// else takes vertices 1 and 2 as the top edge, the last vertex as the bottom right
				// and the first vertex as the bottom left.
				borderLeftTopMnt = SelectedMntTrv.m_pathVertex.ElementAt(0);
				borderRightTopMnt = SelectedMntTrv.m_pathVertex.ElementAt(1);
				borderRightBottomMnt = SelectedMntTrv.m_pathVertex.ElementAt(2);
				borderLeftBottomMnt = SelectedMntTrv.m_pathVertex.ElementAt(3);
			}
			else
			{
				borderLeftTopMnt = SelectedMntTrv.m_pathVertex.ElementAt(1);
				borderRightTopMnt = SelectedMntTrv.m_pathVertex.ElementAt(2);
				borderRightBottomMnt = SelectedMntTrv.m_pathVertex.Last();
				borderLeftBottomMnt = SelectedMntTrv.m_pathVertex.First();//First
			}

			// Stays 0 unless the rotated border dips below y = 0. The same value is then added to
			// the gaskets so they stay lined up with the border.
			double lowestY = 0;
			if (TornevioFacXMLInfoConst.SHOW_ORIGINAL_POSITION_OBL == 0)
			{
				//Traverse the position of the border of the mntTrv and the gaskets in order to rotate them and once rotated they get back to the original position
				//with checked that the border it's not negtive in the case of the points (of the border and the gasket) are negative
				if ((SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE && SelectedPieceAngle != 90) || (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_TRAVERSO && SelectedPieceAngle != 0))
				{
					//Border
					Segment newSegment1 = new Segment();
					// Top edge, from left-top to right-top, rotated with pivot arguments 0, 0 by
					// the same angle as rotateAngle.
					newSegment1.MakeSegment(borderLeftTopMnt.m_x, borderLeftTopMnt.m_y, borderRightTopMnt.m_x, borderRightTopMnt.m_y);
					if (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
						newSegment1.RotateOnPivot(90 - SelectedPieceAngle, 0, 0);
					else
						newSegment1.RotateOnPivot(0 - SelectedPieceAngle, 0, 0);
					// The rotated ends are written back into the corner vertices, so the later
					// contact checks use the rotated border.
					borderLeftTopMnt.m_x = newSegment1.x1;
					borderLeftTopMnt.m_y = newSegment1.y1;
					borderRightTopMnt.m_x = newSegment1.x2;
					borderRightTopMnt.m_y = newSegment1.y2;

					Segment newSegment2 = new Segment();
					// Bottom edge, built from right-bottom to left-bottom, so x1/y1 go back to the
					// right-bottom corner and x2/y2 to the left-bottom corner.
					newSegment2.MakeSegment(borderRightBottomMnt.m_x, borderRightBottomMnt.m_y, borderLeftBottomMnt.m_x, borderLeftBottomMnt.m_y);
					if (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
						newSegment2.RotateOnPivot(90 - SelectedPieceAngle, 0, 0);
					else
						newSegment2.RotateOnPivot(0 - SelectedPieceAngle, 0, 0);
					borderRightBottomMnt.m_x = newSegment2.x1;
					borderRightBottomMnt.m_y = newSegment2.y1;
					borderLeftBottomMnt.m_x = newSegment2.x2;
					borderLeftBottomMnt.m_y = newSegment2.y2;

					// Example: rotated y values of -12, 5, 30 and 18 give lowestY 12, and the
					// corners become 0, 17, 42 and 30.
					if (borderLeftTopMnt.m_y < 0 || borderRightTopMnt.m_y < 0 || borderRightBottomMnt.m_y < 0 || borderLeftBottomMnt.m_y < 0)
					{
						// The result of Lowest is made positive before use, so adding it lifts
						// every corner by the same amount.
						lowestY = Lowest(new double[] { borderLeftTopMnt.m_y, borderRightTopMnt.m_y, borderRightBottomMnt.m_y, borderLeftBottomMnt.m_y });
						if (lowestY < 0)
							lowestY = Math.Abs(lowestY);
						borderLeftTopMnt.m_y += lowestY;
						borderRightTopMnt.m_y += lowestY;
						borderRightBottomMnt.m_y += lowestY;
						borderLeftBottomMnt.m_y += lowestY;
					}
				} //End Border

				//FittingGasket
				List<Fitting_Gasket> fittinGaskTmp = new List<Fitting_Gasket>();
				// A new list holding the same gasket entries, so the loop below has its own list
				// to walk over.
				foreach (Fitting_Gasket fittingGasket in SelectedMntTrv.m_fittingGasket)
					fittinGaskTmp.Add(fittingGasket);

				if ((SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE && SelectedPieceAngle != 90) || (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_TRAVERSO && SelectedPieceAngle != 0))
				{
					for (int i = 0; i < fittinGaskTmp.Count(); i++)
					{
						Fitting_Gasket fittingTmp = fittinGaskTmp.ElementAt(i);
						Segment fitgskSegment = new Segment();
						fitgskSegment.MakeSegment(fittingTmp.m_x_begin, fittingTmp.m_y_begin, fittingTmp.m_x_end, fittingTmp.m_y_end);
						// Each gasket segment is turned by rotateAngle and lifted by lowestY, the
						// same change the border got. lowestY is still 0 when the border stayed
						// above zero.
						fitgskSegment.RotateOnPivot(rotateAngle, 0, 0);
						fittingTmp.m_x_begin = fitgskSegment.x1;
						fittingTmp.m_y_begin = fitgskSegment.y1 + lowestY;
						fittingTmp.m_x_end = fitgskSegment.x2;
						fittingTmp.m_y_end = fitgskSegment.y2 + lowestY;
					}
				}
			} //if (TornevioFacXMLInfoConst.SHOW_ORIGINAL_POSITION_OBL == 0)

			//check the component of the mnttrv which contains joints and then insert these joints in the gaskets splitting them (for the lateral view and the picture detail)
			foreach (MntTrvComponent component in SelectedMntTrv.m_components)
			{
				// A montante component walks its joints along y from the origin's y. A traverso
				// component walks along x from the origin's x.
				if (component.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
				{//Mediana
					// Running position of the current joint. Example: origin y 100, first joint
					// offset 500 and m_componentJointSize[1] of 20 give 100 + 10 + 500 = 610 for
					// the split. Adding the other half gives 620, the base for the next joint.
					double currQuoteJoint = MntTrvOrigin.y;
					// Each joint size is appended together with its joint, because the Zip
					// below pairs them by index.
					for (int j = 0; j < component.m_componentJoint.Count(); j++)
					{
						// Sizes are read at j + 1, and each is split in half around the joint: one
						// half before the offset is added and one after. When no size exists at j
						// + 1, only the offset moves the position.
						if (component.m_componentJointSize.Count() > j + 1)
							currQuoteJoint += component.m_componentJointSize[j + 1] / 2;

						currQuoteJoint += component.m_componentJoint[j];
						// Count() is read again on each pass, so the extra entry added by a split
						// is still visited.
						for (int k = 0; k < SelectedMntTrv.m_fittingGasket.Count(); k++)
						{
							Fitting_Gasket fittingGasket = SelectedMntTrv.m_fittingGasket.ElementAt(k);
							// Gaskets that end before this joint are skipped. A joint that lands
							// exactly on a gasket's begin or end does not split it, because both
							// tests are strict.
							if (currQuoteJoint > fittingGasket.m_y_end)
							{
								continue;
							}
							else if (currQuoteJoint > fittingGasket.m_y_begin && currQuoteJoint < fittingGasket.m_y_end)
							{
								// Both halves copy every field of the original gasket, and only
								// their y bounds are changed below.
								Fitting_Gasket fitgask1 = new Fitting_Gasket(fittingGasket.m_Brand, fittingGasket.m_Serie, fittingGasket.m_Code, fittingGasket.m_Descr, fittingGasket.m_FatherKitCode, fittingGasket.m_CompiledDescr, fittingGasket.m_FittingType, fittingGasket.m_Amount, fittingGasket.m_x_begin, fittingGasket.m_y_begin, fittingGasket.m_x_end, fittingGasket.m_y_end, fittingGasket.m_ContactGuids);
								Fitting_Gasket fitgask2 = new Fitting_Gasket(fittingGasket.m_Brand, fittingGasket.m_Serie, fittingGasket.m_Code, fittingGasket.m_Descr, fittingGasket.m_FatherKitCode, fittingGasket.m_CompiledDescr, fittingGasket.m_FittingType, fittingGasket.m_Amount, fittingGasket.m_x_begin, fittingGasket.m_y_begin, fittingGasket.m_x_end, fittingGasket.m_y_end, fittingGasket.m_ContactGuids);

								fitgask1.m_y_begin = fittingGasket.m_y_begin;
								fitgask1.m_y_end = currQuoteJoint;
								fitgask2.m_y_begin = currQuoteJoint;
								fitgask2.m_y_end = fittingGasket.m_y_end;
								// The original is swapped for its two halves in the same place.
								// The next pass then reaches the upper half, whose begin equals
								// the joint, so it is not split again.
								SelectedMntTrv.m_fittingGasket.Remove(fittingGasket);
								SelectedMntTrv.m_fittingGasket.Insert(k, fitgask1);
								SelectedMntTrv.m_fittingGasket.Insert(k + 1, fitgask2);

								// A joint is recorded once, with its full size (0 when none). Many
								// gaskets can be split at the same joint.
								if (!SelectedMntTrv.m_MntTrvJoint.Exists(x => x == currQuoteJoint))
								{
									SelectedMntTrv.m_MntTrvJoint.Add(currQuoteJoint);
									SelectedMntTrv.m_MntTrvJointSize.Add(component.m_componentJointSize.Count() > j + 1 ? component.m_componentJointSize[j + 1] : 0);
								}
							}
						}
						// Second half of the joint size, so the next joint's position is measured
						// from the far side of this joint.
						if (component.m_componentJointSize.Count() > j + 1)
							currQuoteJoint += component.m_componentJointSize[j + 1] / 2;
					}
				}
				else if (component.m_type == TornevioFacXMLInfoConst.CM_TRAVERSO)
				{//Traversa
					// Same walk along x for a traverso component: gaskets are split on their x
					// bounds.
					double currQuoteJoint = MntTrvOrigin.x;
					for (int j = 0; j < component.m_componentJoint.Count(); j++)
					{
						if (component.m_componentJointSize.Count() > j + 1)
							currQuoteJoint += component.m_componentJointSize[j + 1] / 2;

						currQuoteJoint += component.m_componentJoint[j];
						for (int k = 0; k < SelectedMntTrv.m_fittingGasket.Count(); k++)
						{
							Fitting_Gasket fittingGasket = SelectedMntTrv.m_fittingGasket.ElementAt(k);
							if (currQuoteJoint > fittingGasket.m_x_end)
							{
								continue;
							}
							else if (currQuoteJoint > fittingGasket.m_x_begin && currQuoteJoint < fittingGasket.m_x_end)
							{
								Fitting_Gasket fitgask1 = new Fitting_Gasket(fittingGasket.m_Brand, fittingGasket.m_Serie, fittingGasket.m_Code, fittingGasket.m_Descr, fittingGasket.m_FatherKitCode, fittingGasket.m_CompiledDescr, fittingGasket.m_FittingType, fittingGasket.m_Amount, fittingGasket.m_x_begin, fittingGasket.m_y_begin, fittingGasket.m_x_end, fittingGasket.m_y_end, fittingGasket.m_ContactGuids);
								Fitting_Gasket fitgask2 = new Fitting_Gasket(fittingGasket.m_Brand, fittingGasket.m_Serie, fittingGasket.m_Code, fittingGasket.m_Descr, fittingGasket.m_FatherKitCode, fittingGasket.m_CompiledDescr, fittingGasket.m_FittingType, fittingGasket.m_Amount, fittingGasket.m_x_begin, fittingGasket.m_y_begin, fittingGasket.m_x_end, fittingGasket.m_y_end, fittingGasket.m_ContactGuids);

								fitgask1.m_x_begin = fittingGasket.m_x_begin;
								fitgask1.m_x_end = currQuoteJoint;
								fitgask2.m_x_begin = currQuoteJoint;
								fitgask2.m_x_end = fittingGasket.m_x_end;
								SelectedMntTrv.m_fittingGasket.Remove(fittingGasket);
								SelectedMntTrv.m_fittingGasket.Insert(k, fitgask1);
								SelectedMntTrv.m_fittingGasket.Insert(k + 1, fitgask2);
								if (!SelectedMntTrv.m_MntTrvJoint.Exists(x => x == currQuoteJoint))
								{
									SelectedMntTrv.m_MntTrvJoint.Add(currQuoteJoint);
									SelectedMntTrv.m_MntTrvJointSize.Add(component.m_componentJointSize.Count() > j + 1 ? component.m_componentJointSize[j + 1] : 0);
								}
							}
						}
						if (component.m_componentJointSize.Count() > j + 1)
							currQuoteJoint += component.m_componentJointSize[j + 1] / 2;
					}
				}
			}

			// Sorts the recorded joints by position while keeping each size with its joint. Zip
			// stops at the shorter of the two lists.
			var listPair = SelectedMntTrv.m_MntTrvJoint.Zip(SelectedMntTrv.m_MntTrvJointSize, (x, y) => new { x, y }).OrderBy(pair => pair.x).ToList();
			SelectedMntTrv.m_MntTrvJoint = listPair.Select(pair => pair.x).ToList();
			SelectedMntTrv.m_MntTrvJointSize = listPair.Select(pair => pair.y).ToList();

			// Gaskets already placed, after their outward offset. GetGapBetweenOriginalPosition
			// checks each new gasket against these.
			List<Fitting_Gasket> checkOriginalPosition = new List<Fitting_Gasket>();
			// Main-view symbol anchors, stored as (x, y), already used by earlier gaskets. An
			// entry is added only while gasket symbols are drawn on the main view.
			List<Tuple<double, double>> checkOrigPos = new List<Tuple<double, double>>();
			// 1-based counter that keeps each gasket's entity names apart within a layer.
			int originalPosCont = 0;
			foreach (Fitting_Gasket fittingGasket in SelectedMntTrv.m_fittingGasket)
			{
				originalPosCont++;
				Segment newSegmentLeftTop = new Segment();
				newSegmentLeftTop.MakeSegment(borderLeftTopMnt.m_x, borderLeftTopMnt.m_y, borderRightTopMnt.m_x, borderRightTopMnt.m_y);
				Segment newSegmentFittGask = new Segment();
				newSegmentFittGask.MakeSegment(fittingGasket.m_x_begin, fittingGasket.m_y_begin, fittingGasket.m_x_end, fittingGasket.m_y_end);
				double intersectX = 0;
				double intersectY = 0;

				// A gasket touching the top edge is LEFT for a montante and TOP otherwise. One
				// touching the bottom edge is RIGHT or BOTTOM. A gasket touching neither keeps its
				// m_position.
				if (newSegmentLeftTop.CheckSegmentsContact(newSegmentLeftTop, newSegmentFittGask, ref intersectX, ref intersectY) != 0)
				{
					fittingGasket.m_position = bIsMNT ? TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_LEFT : TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_TOP;
				}
				else
				{
					Segment newSegmentRightBottom = new Segment();
					newSegmentRightBottom.MakeSegment(borderRightBottomMnt.m_x, borderRightBottomMnt.m_y, borderLeftBottomMnt.m_x, borderLeftBottomMnt.m_y);
					intersectX = 0;
					intersectY = 0;
					if (newSegmentRightBottom.CheckSegmentsContact(newSegmentRightBottom, newSegmentFittGask, ref intersectX, ref intersectY) != 0)
					{
						fittingGasket.m_position = bIsMNT ? TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_RIGHT : TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_BOTTOM;
					}
				}

				// Gasket ends are moved back from each joint by half its size. Exact equality
				// works because split ends were set from the same currQuoteJoint value. Example:
				// joint 610 with size 20 gives a lower part ending at 600 and an upper part
				// beginning at 620.
				for (int j = 0; j < SelectedMntTrv.m_MntTrvJoint.Count(); j++)
				{
					if (bIsMNT)
					{//Mediana
						if (SelectedMntTrv.m_MntTrvJoint[j] == fittingGasket.m_y_end)
						{
							fittingGasket.m_y_end -= SelectedMntTrv.m_MntTrvJointSize[j] / 2;
						}
						else if (bIsMNT && SelectedMntTrv.m_MntTrvJoint[j] == fittingGasket.m_y_begin)
						{
							fittingGasket.m_y_begin += SelectedMntTrv.m_MntTrvJointSize[j] / 2;
						}
					}
					else
					{//Traversa
						if (SelectedMntTrv.m_MntTrvJoint[j] == fittingGasket.m_x_end)
						{
							fittingGasket.m_x_end -= SelectedMntTrv.m_MntTrvJointSize[j] / 2;
						}
						else if (SelectedMntTrv.m_MntTrvJoint[j] == fittingGasket.m_x_begin)
						{
							fittingGasket.m_x_begin += SelectedMntTrv.m_MntTrvJointSize[j] / 2;
						}
					}
				}

				LDPOINT gasketBegin = new LDPOINT();
				gasketBegin.x = fittingGasket.m_x_begin;
				gasketBegin.y = fittingGasket.m_y_begin;
				LDPOINT gasketEnd = new LDPOINT();
				gasketEnd.x = fittingGasket.m_x_end;
				gasketEnd.y = fittingGasket.m_y_end;
				// The piece number, found from the trimmed begin and end points, picks the layer
				// the gasket belongs to.
				int pieceNum = 0;

				if (bIsMNT)//Mediana
				{
					pieceNum = GetMNTPieceNumFromPoints(gasketBegin, gasketEnd, TornevioFacXMLInfoConst.CM_MONTANTE, SelectedMntTrv, MntTrvOrigin);
				}
				else
				{//Traversa
					pieceNum = GetTRVPieceNumFromPoints(gasketBegin, gasketEnd, TornevioFacXMLInfoConst.CM_TRAVERSO, SelectedMntTrv, MntTrvOrigin);
				}
				//Dependence of the layer with the gasketFitting
				string layerDependence = layerMntIndex.ToString() + "_" + pieceNum.ToString();
				// The plain "index_piece" name is what AddedGasketFitting records. The
				// MAINVIEW-prefixed name is used for every entity drawn here and for the drawing
				// data.
				string mainLayerDependence = TornevioFacXMLInfoConst.MAINVIEW + "_" + layerMntIndex.ToString() + "_" + pieceNum.ToString();

				//Traverse all the added gasket to find out if the gaskets is in the AddedGasketFitting list
				//in the case that the gasket was inserted with a layer is going to insert the layer in the proper AddedGasketFitting
				//otherwise the gasket is no inserted in the list
				int colorId = -1;
				int index = -1;
				// Gaskets count as the same fitting when Serie, Code and Descr all match. A match
				// reuses its color, and index then points at that entry.
				for (int p = 0; p < AddedGasketFitting.Count(); p++)
				{
					index = p;
					if (AddedGasketFitting.ElementAt(p).m_Fitting.m_Serie == fittingGasket.m_Serie && AddedGasketFitting.ElementAt(p).m_Fitting.m_Code == fittingGasket.m_Code && AddedGasketFitting.ElementAt(p).m_Fitting.m_Descr == fittingGasket.m_Descr)
					{
						colorId = AddedGasketFitting.ElementAt(p).m_ColorId;
						break;
					}
					else
					{
						colorId = -1;
					}
				}
				// A new fitting takes the first color whose Item2 is 0. That entry is moved to the
				// end of the list with Item2 set to 1, so no other fitting gets it. When no free
				// color is left, colorId stays -1.
				if (colorId == -1)
				{
					for (int p = 0; p < _gasketFittingUsableColors.Count(); p++)
					{
						if (_gasketFittingUsableColors.ElementAt(p).Item2 == 0)
						{
							colorId = _gasketFittingUsableColors.ElementAt(p).Item1;
							_gasketFittingUsableColors.RemoveAt(p);
							_gasketFittingUsableColors.Add(new Tuple<int, int>(colorId, 1));
							break;
						}
					}
					List<string> depLayer = new List<string>();
					depLayer.Add(layerDependence);

					// The new fitting entry starts with this gasket's layer as its only dependent
					// layer.
					AddedGasketFitting.Add(new Gasket_Fittings_Data(fittingGasket, colorId, depLayer));
				}
				else
				{
					// The fitting is already known, so only this gasket's layer is added to its
					// entry.
					AddedGasketFitting.ElementAt(index).m_Layer.Add(layerDependence);
				}

				int colorGasket = colorId;

				// Gasket profile symbols are placed on the main view only when both flags are set.
				// Anchors are worked out even when the profile file cannot be read, so later
				// gaskets still move around them.
				if (m_MainViewEnabled == true && m_showDxfGasketOnMainView == true)
				{
					double spacePngText = 0;
					double spacePngY = 0;

					if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_LEFT)
					{
						//load the dxf
						string tempProfilePath = FitPicsDir + "\\" + fittingGasket.m_Brand + "\\" + fittingGasket.m_Serie + "\\" + fittingGasket.m_Code + ".dxf";
						DxfDocument tempDXF = new DxfDocument();
						// The profile is read from FitPicsDir\Brand\Serie\Code.dxf, and -1 means
						// the read failed.
						if (tempDXF.ReadDXFProfile(tempProfilePath, false, "", "", true, false, false, false) != -1)
						{
							tempDXF.EL.Scale(m_dxfGasketMainMntTrvScaleFactor);
							// A LEFT profile is rotated -90 before being moved to the origin, and
							// is then shifted left by its own width (diffMaxMinX). This places it
							// outside the gasket's x_begin, minus SPACE_GASKET.
							tempDXF.EL.Rotate(-90, "", true, false);
							tempDXF.EL.MoveToOrigin(true);
							tempDXF.EL.GetLimits("", false);
							double diffMaxMinX = tempDXF.EL.xmax - tempDXF.EL.xmin;
							// spacePngY holds the x coordinate and spacePngText the y coordinate
							// of the anchor. Here y is the gasket's midpoint: for example, 100 to
							// 500 gives 300.
							spacePngY = fittingGasket.m_x_begin - TornevioFacXMLInfoConst.SPACE_GASKET;
							spacePngText = fittingGasket.m_y_begin + ((fittingGasket.m_y_end - fittingGasket.m_y_begin) / 2);
							// When an earlier symbol used exactly this anchor, this one is moved
							// up by its own xmax so the two do not overlap.
							foreach (Tuple<double, double> t in checkOrigPos)
							{
								//when the dxf of the fitting gasket are in the same position the second dxf is move by the above
								if (t.Item2 == spacePngText && t.Item1 == spacePngY)
								{
									spacePngText += tempDXF.EL.xmax;
									break;
								}
							}
							// After being added to TentList under a name made of the layer, a side
							// letter and the counter, the profile's entities are cleared.
							tempDXF.EL.Translate(spacePngY - diffMaxMinX, spacePngText);
							tempDXF.EL.AppendTo(ref TentList, mainLayerDependence, true, mainLayerDependence + "_L_" + originalPosCont);
							tempDXF.EL.ClearEntities();
						}
						else
						{
							// The read failed, so nothing is drawn, but the anchor is still worked
							// out so it can be recorded below.
							spacePngY = fittingGasket.m_x_begin - TornevioFacXMLInfoConst.SPACE_GASKET;
							spacePngText = fittingGasket.m_y_begin + ((fittingGasket.m_y_end - fittingGasket.m_y_begin) / 2);
							foreach (Tuple<double, double> t in checkOrigPos)
							{
								//when the dxf of the fitting gasket are in the same position the second dxf is move by the above
								if (t.Item2 == spacePngText && t.Item1 == spacePngY)
								{
									spacePngText += tempDXF.EL.xmax;
									break;
								}
							}
						}
					}
					else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_TOP)
					{
						//load the dxf
						string tempProfilePath = FitPicsDir + "\\" + fittingGasket.m_Brand + "\\" + fittingGasket.m_Serie + "\\" + fittingGasket.m_Code + ".dxf";
						DxfDocument tempDXF = new DxfDocument();
						if (tempDXF.ReadDXFProfile(tempProfilePath, false, "", "", true, false, false, false) != -1)
						{
							tempDXF.EL.Scale(m_dxfGasketMainMntTrvScaleFactor);
							tempDXF.EL.MoveToOrigin(true);
							tempDXF.EL.GetLimits("", false);
							// A TOP profile is not rotated. It sits SPACE_GASKET above y_begin and
							// is centred on the gasket's x midpoint, and it moves right when its
							// anchor is already taken.
							spacePngText = fittingGasket.m_y_begin + TornevioFacXMLInfoConst.SPACE_GASKET;
							spacePngY = fittingGasket.m_x_begin + ((fittingGasket.m_x_end - fittingGasket.m_x_begin) / 2);
							foreach (Tuple<double, double> t in checkOrigPos)
							{
								//when the dxf of the fitting gasket are in the same position the second dxf is move by the above
								if (t.Item2 == spacePngText && t.Item1 == spacePngY)
								{
									spacePngY += tempDXF.EL.xmax;
									break;
								}
							}
							tempDXF.EL.Translate(spacePngY, spacePngText);
							tempDXF.EL.AppendTo(ref TentList, mainLayerDependence, true, mainLayerDependence + "_T_" + originalPosCont);
							tempDXF.EL.ClearEntities();
						}
						else
						{
							spacePngText = fittingGasket.m_y_begin + TornevioFacXMLInfoConst.SPACE_GASKET;
							spacePngY = fittingGasket.m_x_begin + ((fittingGasket.m_x_end - fittingGasket.m_x_begin) / 2);
							foreach (Tuple<double, double> t in checkOrigPos)
							{
								//when the dxf of the fitting gasket are in the same position the second dxf is move by the above
								if (t.Item2 == spacePngText && t.Item1 == spacePngY)
								{
									spacePngY += tempDXF.EL.xmax;
									break;
								}
							}
						}
					}
					else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_RIGHT)
					{
						//load the dxf
						string tempProfilePath = FitPicsDir + "\\" + fittingGasket.m_Brand + "\\" + fittingGasket.m_Serie + "\\" + fittingGasket.m_Code + ".dxf";
						DxfDocument tempDXF = new DxfDocument();
						if (tempDXF.ReadDXFProfile(tempProfilePath, false, "", "", true, false, false, false) != -1)
						{
							tempDXF.EL.Scale(m_dxfGasketMainMntTrvScaleFactor);
							tempDXF.EL.MoveToOrigin(true);
							// A RIGHT profile is moved to the origin first and rotated after, the
							// reverse of LEFT. It is placed SPACE_GASKET to the right of x_begin.
							tempDXF.EL.Rotate(-90, "", true, false);
							tempDXF.EL.GetLimits("", false);
							spacePngY = fittingGasket.m_x_begin + TornevioFacXMLInfoConst.SPACE_GASKET;
							spacePngText = fittingGasket.m_y_begin + ((fittingGasket.m_y_end - fittingGasket.m_y_begin) / 2);
							foreach (Tuple<double, double> t in checkOrigPos)
							{
								//when the dxf of the fitting gasket are in the same position the second dxf is move by the above
								if (t.Item2 == spacePngText && t.Item1 == spacePngY)
								{
									spacePngText += tempDXF.EL.xmax;
									break;
								}
							}
							tempDXF.EL.Translate(spacePngY, spacePngText);
							tempDXF.EL.AppendTo(ref TentList, mainLayerDependence, true, mainLayerDependence + "_R_" + originalPosCont);
							tempDXF.EL.ClearEntities();
						}
						else
						{
							spacePngY = fittingGasket.m_x_begin + TornevioFacXMLInfoConst.SPACE_GASKET;
							spacePngText = fittingGasket.m_y_begin + ((fittingGasket.m_y_end - fittingGasket.m_y_begin) / 2);
							foreach (Tuple<double, double> t in checkOrigPos)
							{
								//when the dxf of the fitting gasket are in the same position the second dxf is move by the above
								if (t.Item2 == spacePngText && t.Item1 == spacePngY)
								{
									spacePngText += tempDXF.EL.xmax;
									break;
								}
							}
						}
					}
					else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_BOTTOM)
					{
						//load the dxf
						string tempProfilePath = FitPicsDir + "\\" + fittingGasket.m_Brand + "\\" + fittingGasket.m_Serie + "\\" + fittingGasket.m_Code + ".dxf";
						DxfDocument tempDXF = new DxfDocument();
						if (tempDXF.ReadDXFProfile(tempProfilePath, false, "", "", true, false, false, false) != -1)
						{
							tempDXF.EL.Scale(m_dxfGasketMainMntTrvScaleFactor);
							tempDXF.EL.MoveToOrigin(true);
							tempDXF.EL.GetLimits("", false);
							spacePngText = fittingGasket.m_y_begin - TornevioFacXMLInfoConst.SPACE_GASKET;
							// A BOTTOM profile is shifted down by its own height, so it hangs
							// below y_begin minus SPACE_GASKET.
							double diffMaxMinY = tempDXF.EL.ymax - tempDXF.EL.ymin;
							spacePngY = fittingGasket.m_x_begin + ((fittingGasket.m_x_end - fittingGasket.m_x_begin) / 2);
							foreach (Tuple<double, double> t in checkOrigPos)
							{
								//when the dxf of the fitting gasket are in the same position the second dxf is move by the above
								if (t.Item2 == spacePngText && t.Item1 == spacePngY)
								{
									spacePngY += tempDXF.EL.xmax;
									break;
								}
							}
							tempDXF.EL.Translate(spacePngY, spacePngText - diffMaxMinY);
							tempDXF.EL.AppendTo(ref TentList, mainLayerDependence, true, mainLayerDependence + "_B_" + originalPosCont);
							tempDXF.EL.ClearEntities();
						}
						else
						{
							spacePngText = fittingGasket.m_y_begin - TornevioFacXMLInfoConst.SPACE_GASKET;
							spacePngY = fittingGasket.m_x_begin + ((fittingGasket.m_x_end - fittingGasket.m_x_begin) / 2);
							foreach (Tuple<double, double> t in checkOrigPos)
							{
								//when the dxf of the fitting gasket are in the same position the second dxf is move by the above
								if (t.Item2 == spacePngText && t.Item1 == spacePngY)
								{
									spacePngY += tempDXF.EL.xmax;
									break;
								}
							}
						}
					}
					// The anchor is recorded whatever the position, so a gasket with none of the
					// four positions adds (0, 0).
					Tuple<double, double> tFitGask = new Tuple<double, double>(spacePngY, spacePngText);
					checkOrigPos.Add(tFitGask);
				}

				//Put the gasket in the LatMainView according at the checkOriginalPosition List
				int spaceBetween = GetGapBetweenOriginalPosition(checkOriginalPosition, newSegmentFittGask, spessoreGasket, fittingGasket.m_position);
				if (spaceBetween > 0)
				{
					if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_LEFT)
					{
						fittingGasket.m_x_begin -= (spessoreGasket * spaceBetween);
						fittingGasket.m_x_end -= (spessoreGasket * spaceBetween);
					}
					else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_TOP)
					{
						fittingGasket.m_y_begin += (spessoreGasket * spaceBetween);
						fittingGasket.m_y_end += (spessoreGasket * spaceBetween);
					}
					else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_RIGHT)
					{
						fittingGasket.m_x_begin += (spessoreGasket * spaceBetween);
						fittingGasket.m_x_end += (spessoreGasket * spaceBetween);
					}
					else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_BOTTOM)
					{
						fittingGasket.m_y_begin -= (spessoreGasket * spaceBetween);
						fittingGasket.m_y_end -= (spessoreGasket * spaceBetween);
					}
				}
				// Added after its offset, so later gaskets are compared against its final place.
				checkOriginalPosition.Add(fittingGasket);

				//Save the all positiono of the gaskets
				outMntTrvListDD.AddGasketFit(fittingGasket, mainLayerDependence);

				// The outline spans the gasket line and extends spessoreGasket outward on the
				// gasket's side. Corners stay MINVALUE for a gasket with none of the four
				// positions, and no rectangle is drawn for it.
				if (m_MainViewEnabled == true)
				{
					double x1 = TornevioFacXMLInfoConst.MINVALUE;
					double y1 = TornevioFacXMLInfoConst.MINVALUE;
					double x2 = TornevioFacXMLInfoConst.MINVALUE;
					double y2 = TornevioFacXMLInfoConst.MINVALUE;
					//Create rectangle on the main view for the gasket colored
					if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_LEFT)
					{
						x1 = fittingGasket.m_x_end - spessoreGasket;
						y1 = fittingGasket.m_y_end;
						x2 = fittingGasket.m_x_begin;
						y2 = fittingGasket.m_y_begin;
					}
					else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_TOP)
					{
						x1 = fittingGasket.m_x_begin;
						y1 = fittingGasket.m_y_begin + spessoreGasket;
						x2 = fittingGasket.m_x_end;
						y2 = fittingGasket.m_y_end;
					}
					else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_RIGHT)
					{
						x1 = fittingGasket.m_x_begin;
						y1 = fittingGasket.m_y_end;
						x2 = fittingGasket.m_x_end + spessoreGasket;
						y2 = fittingGasket.m_y_begin;
					}
					else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_BOTTOM)
					{
						x1 = fittingGasket.m_x_begin;
						y1 = fittingGasket.m_y_end;
						x2 = fittingGasket.m_x_end;
						y2 = fittingGasket.m_y_begin - spessoreGasket;
					}

					// The rectangle is drawn in the fitting's color on the main layer, with the
					// counter again keeping its name unique.
					if (x2 != TornevioFacXMLInfoConst.MINVALUE && y2 != TornevioFacXMLInfoConst.MINVALUE)
						CreaEntitaTrattini(ref TentList, x1, y1, x2, y2, false, colorGasket, mainLayerDependence, false, !bIsMNT, true, mainLayerDependence + "_GASKONM_" + originalPosCont);
				}

				//Fit_Note QUOTE_GASKET
				double spaceText = m_fontSize_quoteTextSize + (2 * getSpaceWidth(m_fontSize_quoteTextSize));
				// The quote measures the gasket's final trimmed and offset length.
				LDPOINT ldPoint1 = new LDPOINT();
				ldPoint1.x = fittingGasket.m_x_begin;
				ldPoint1.y = fittingGasket.m_y_begin;
				LDPOINT ldPoint2 = new LDPOINT();
				ldPoint2.x = fittingGasket.m_x_end;
				ldPoint2.y = fittingGasket.m_y_end;
				// Attachment 4 draws the quote text at 270 degrees and attachment 2 at 0. RIGHT
				// and any other position keep 4 and the default line position.
				int attachmentPoint = 4;
				// The default quote line lies past the origin's x plus the piece thickness. Each
				// gasket step adds one text height plus two space widths, so stacked quotes do not
				// overlap.
				double y = MntTrvOrigin.x + SelectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTEGASKET + m_fontSize_quoteTextSize;
				y += spaceBetween * spaceText;
				// BOTTOM quotes go below the origin's y and TOP quotes above the origin's y plus
				// the thickness. LEFT quotes go left of the origin's x, and stacked ones move
				// further out.
				if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_BOTTOM)
				{
					attachmentPoint = 2;
					y = MntTrvOrigin.y - TornevioFacXMLInfoConst.QUOTEGASKET - m_fontSize_quoteTextSize;
					y -= (spaceBetween * (spaceText));
				}
				else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_TOP)
				{
					attachmentPoint = 2;
					y = MntTrvOrigin.y + SelectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTEGASKET + m_fontSize_quoteTextSize;
					y += (spaceBetween * (spaceText));
				}
				else if (fittingGasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_LEFT)
				{
					attachmentPoint = 4;
					y = MntTrvOrigin.x - TornevioFacXMLInfoConst.QUOTEGASKET - m_fontSize_quoteTextSize;
					y -= (spaceBetween * (spaceText));
				}
				// Quotes are drawn only when both the constant switch and the main view are on.
				// The text height is scaled by scaleFactor, while the arrow size stays fixed.
				if (TornevioFacXMLInfoConst.SHOW_QUOTE_GASKET == 1 && m_MainViewEnabled == true)
				{
					//Support
					Quote newQuoteSupport = new Quote(attachmentPoint, ldPoint1, ldPoint2, y, null, (short)2, mainLayerDependence, -1, 0F);
					newQuoteSupport.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, attachmentPoint == 4 ? 270 : 0);
				}
			}
		}
	}
}
