/*
 * Exports the elements in m_MntTrvs as DXF drawings, with CSV summaries and, optionally,
 * per-facade assembly drawings. It first deletes earlier output that shares the output name
 * prefix. It then builds one entity list per element layer from the main and lateral views, the
 * overlaid crossing pieces and the filler gaskets. A second loop repeatedly takes the first
 * remaining drawing, asks drawData which entries are duplicates of it, adds grid, legend and
 * canvas output, writes one .dxf and removes those entries from drawData, entitiesList and
 * legendDataList together, so the three must line up index for index. With m_assemblingSchema set,
 * labels for the removed pieces are grouped by facade index and merged onto a loaded .PRN drawing
 * with press and cart grids.
 */
using NorreRex.BO;
using NorreRex.Model;
using FppLogManager;
using BrareRel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows;
using System.IO;
using ResourceLibrary;

namespace NorreRex.ViewModel.FacXmlToDxf
{
    public partial class FacXmlToDxfViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// mntNum 0 or -1 exports every element; any other value starts at that index and stops
        /// after that one element. fileoutdxf acts as a path prefix: a layer name plus ".dxf", or a
        /// suffix such as "TOT.csv", is appended to it. Prefixes carries up to five ids separated
        /// by '|'. UIDShowType 1 or more selects grid output, and 0 collects the legend CSV text
        /// instead.
        /// </summary>
        public void WriteMntTrvDXF(int mntNum, String fileoutdxf, string dxfDir, string fitPicsDir, double dxfViewsScaleFactor, double dxfProfileScaleFactor, string Prefixes, int UIDShowType)
        {
            // Builds a prefix wildcard from the output name. For example, fileoutdxf "C:\out\JOB"
            // deletes "JOB*.*" in "C:\out", which removes earlier .dxf and .csv files written
            // under the same prefix.
            string fileoutNameExc = Path.GetFileName(fileoutdxf) + "*.*";
            string outputDir = Path.GetDirectoryName(fileoutdxf);
            DirectoryInfo direct = new DirectoryInfo(outputDir);

            foreach (FileInfo file in direct.GetFiles(fileoutNameExc))
            {
                // A file that raises IOException, for example because it is open elsewhere, is
                // left in place and the remaining files are still deleted.
                try
                {
                    file.Delete();
                }
                catch (System.IO.IOException)
                {

                }
            }

            // Reset so that a cancel from an earlier run does not stop this export; the element
            // loop polls the flag on each pass.
            Cancelled = false;

            string wname = fileoutdxf;
            int startMnt = mntNum;
            // 0 and -1 both mean "all elements", so both start the loop at the first element.
            if (mntNum == 0 | mntNum == -1)
            {
                startMnt = 0;
            }

            // Drawing metadata filled by the entity builders through ref. The second loop reads
            // its entries for file names, duplicates and labels.
            MntTrvDrawDataList drawData = new MntTrvDrawDataList();

            // One entry per element layer, or one per element in debugSingleElem mode. It is
            // consumed from the front by the writing loop.
            List<TentitiesList> entitiesList = new List<TentitiesList>();

            List<LegendData> legendDataList = new List<LegendData>();

            int mntCont = m_MntTrvs.Count;

            // mntCont is fixed before the loop, so progress is scaled by the full list size even
            // when only one element is exported.
            for (int i = startMnt; i < m_MntTrvs.Count; i++)
            {
                // A cancel ends the export at once and writes nothing; only the deletions above
                // have taken effect.
                if (Cancelled)
                {
                    CloseSignal = true;
                    return;
                }
                // Covers the second half of the progress range. With 4 elements and i = 2,
                // progress is 50 + 12.5 * 2 = 75.
                PercentageComplete = 50 + (50.0 / mntCont) * (i);
                TentitiesList tList = new TentitiesList();
                List<Tuple<double, double>> tListMov = new List<Tuple<double, double>>();

                // The palette is rebuilt for each element and passed by ref to the overlay
                // builder, so every element starts from the same colour order with second values
                // of zero.
                List<Tuple<int, int>> tupleColor = new List<Tuple<int, int>>();
                tupleColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_BLUE, 0));
                tupleColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_MAGENTA, 0));
                tupleColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_GREEN, 0));
                tupleColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_YELLOW, 0));
                tupleColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_RED, 0));

                // The gasket palette is rebuilt per element in the same way, in its own colour
                // order, for AddFillerGaskets.
                List<Tuple<int, int>> tupleGasketColor = new List<Tuple<int, int>>();
                tupleGasketColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_YELLOW, 0));
                tupleGasketColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_MAGENTA, 0));
                tupleGasketColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_GREEN, 0));
                tupleGasketColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_BLUE, 0));
                tupleGasketColor.Add(new Tuple<int, int>(TornevioFacXMLInfoConst.COLOR_WHITE, 0));

                tList.ClearEntities();
                tListMov.Clear();

                MntTrv selectedMntTrv = m_MntTrvs.ElementAt(i);
                // These pairs link the selected element to the elements it meets. The
                // crossing-piece overlay below consumes them.
                List<Tuple<int, int>> searchResult = SearchMntTrvOnTrvMnt(m_MntTrvs, selectedMntTrv);

                // P1 starts at the origin and is passed by ref. The position CreateEntityMnt
                // leaves in it becomes the reference for the overlays, the gaskets and maxLength.
                LDPOINT P1 = new LDPOINT();
                P1.x = 0.0;
                P1.y = 0.0;

                CheckJointDist(ref selectedMntTrv);

                double len = 0.0;
                double vmax = 0.0;
                List<string> layerList;

                // Fills tList with the element's entities and layerList with its layer names. It
                // also returns vmax and len, which the overlay and gasket calls reuse.
                CreateEntityMnt(selectedMntTrv, ref P1, out layerList, ref drawData,i, out vmax, out len, dxfViewsScaleFactor, out tList);

                List<Fixing_Fittings_Data> outFixingFittingData = new List<Fixing_Fittings_Data>();
                // Crossing pieces are drawn only when the constant enables them. A montante
                // receives its traversi and any other element receives its montanti; both paths
                // collect fixing data into outFixingFittingData.
                if (TornevioFacXMLInfoConst.SHOW_TRV_PIECE_ON_MNT == 1)
                {
                    if (selectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
                    {
                        AddTrvToMnt(ref tList, searchResult, m_MntTrvs, selectedMntTrv, P1, ref outFixingFittingData, ref tupleColor, ref drawData, i, vmax, len, dxfViewsScaleFactor, 50, 1);
                    }
                    else
                    {
                        AddMntToTrv(ref tList, searchResult, m_MntTrvs, selectedMntTrv, P1, ref outFixingFittingData, ref tupleColor, ref drawData, i, vmax, len, dxfViewsScaleFactor, 50, 1);
                    }
                }
                List<Gasket_Fittings_Data> outGasketFittingData = new List<Gasket_Fittings_Data>();
                // Gasket data is collected into outGasketFittingData, which is later split by
                // layer for the legends.
                AddFillerGaskets(ref tList, ref selectedMntTrv, P1, ref outGasketFittingData, ref tupleGasketColor, ref drawData, i, fitPicsDir, vmax, dxfViewsScaleFactor, m_gasketHeight);

                double xmin, xmax, ymin, ymax;

                // Limits are taken after the overlays and gaskets are added, so they cover the
                // whole drawn element.
                tList.GetLimits("", false);
                xmin = tList.xmin;
                xmax = tList.xmax;
                ymin = tList.ymin;
                ymax = tList.ymax;

                // Distance from the reference point to the far edge: along x for a montante, along
                // y for a traverso. Any other type keeps -1.
                double maxLength = -1;
                if (selectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
                {
                    maxLength = P1.x - xmin;
                }
                else if (selectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_TRAVERSO)
                {
                    maxLength = P1.y - ymin;
                }

                // In normal mode each layer becomes its own drawing. In debugSingleElem mode the
                // unsplit tList is written as one drawing, and no legend data is recorded.
                if (!TornevioFacXMLInfoConst.debugSingleElem)
                {
                    int layerCount = 0;
                    foreach (string layer in layerList)
                    {
                        TentitiesList outputList = new TentitiesList();
                        // Main and lateral views of the same layer are pulled out separately and
                        // merged into cList under their own layer names.
                        outputList = tList.GetLayer(TornevioFacXMLInfoConst.MAINVIEW + "_" + layer, true);
                        TentitiesList alternativeSightCloneList = tList.GetLayer(TornevioFacXMLInfoConst.LATERALVIEW + "_" + layer, true);

                        TentitiesList cList = new TentitiesList();
                        outputList.AppendTo(ref cList, TornevioFacXMLInfoConst.MAINVIEW + "_" + layer, true);
                        alternativeSightCloneList.AppendTo(ref cList, TornevioFacXMLInfoConst.LATERALVIEW + "_" + layer);
                        // A montante is rotated 90 degrees so that it lies in the same orientation
                        // as traversi before being moved to the origin.
                        if (selectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
                        {
                            cList.Rotate(90);
                        }

                        cList.MoveToOrigin(true);

                        // Keeps the fixing entries whose m_Layer list names this layer. The break
                        // adds an entry only once even if the layer repeats in its list.
                        List<Fixing_Fittings_Data> curLayerFixingData = new List<Fixing_Fittings_Data>();
                        foreach (var data in outFixingFittingData)
                        {
                            foreach (var layItem in data.m_Layer)
                            {
                                if (layItem == layer)
                                {
                                    curLayerFixingData.Add(data);
                                    break;
                                }
                            }
                        }

                        // Same per-layer filter for the gasket entries.
                        List<Gasket_Fittings_Data> curLayerGasketData = new List<Gasket_Fittings_Data>();
                        foreach (var data in outGasketFittingData)
                        {
                            foreach (var layItem in data.m_Layer)
                            {
                                if (layItem == layer)
                                {
                                    curLayerGasketData.Add(data);
                                    break;
                                }
                            }
                        }

                        cList.GetLimits("", false);
                        double v1x, v2x, v1y, v2y;

                        v1x = cList.xmin;
                        v2x = cList.xmax;
                        v1y = cList.ymin;
                        v2y = cList.ymax;

                        // An empty cList has no meaningful limits, so its extents are forced to
                        // zero before they are used for the section and the legend.
                        if (cList.Count == 0)
                        {
                            v1x = 0;
                            v2x = 0;
                            v1y = 0;
                            v2y = 0;
                        }
                        // Offset between the last drawData entry's DistDD corner and its own
                        // corner: x of the bottom-left for a montante, y of the bottom-right for a
                        // traverso, otherwise 0.
                        double distRefPoint = 0;
                        if (drawData.Count > 0)
                            if (drawData.Last().m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
                            {
                                distRefPoint = drawData.Last().DistDD.BottomLeft.x - drawData.Last().BottomLeft.x;
                            }
                            else if (drawData.Last().m_type == TornevioFacXMLInfoConst.CM_TRAVERSO)
                            {
                                distRefPoint = drawData.Last().DistDD.BottomRight.y - drawData.Last().BottomRight.y;
                            }

                        // One legend record is added per layer, in step with the entitiesList
                        // entry added below, so both can be removed by the same index later.
                        LegendData tempLegendData = new LegendData();
                        tempLegendData.selectedMntTrv = selectedMntTrv;
                        tempLegendData.LayerAddedFixingFitting = curLayerFixingData;
                        tempLegendData.LayerAddedGasketFitting = curLayerGasketData;
                        tempLegendData.xmin = v1x;
                        tempLegendData.xmax = v2x;
                        tempLegendData.ymin = v1y;
                        tempLegendData.ymax = v2y;
                        tempLegendData.baseDir = dxfDir;
                        tempLegendData.fitPicsDir = fitPicsDir;
                        // currentJoint is the layer's position within this element's layerList.
                        tempLegendData.currentJoint = layerCount;
                        legendDataList.Add(tempLegendData);
                        // Section geometry is added using the extents and offset computed above,
                        // after the legend record is stored.
                        AddDxfSect(ref cList, selectedMntTrv, maxLength, v1x, v2x, v1y, v2y, dxfDir, fitPicsDir, distRefPoint, layer, tempLegendData);

                        if (m_DxfView)
                        {
                            AddDxfCompFitt(ref cList, selectedMntTrv, drawData, layer, dxfDir, fitPicsDir);
                        }
                        // Added after the section and, when m_DxfView is set, the fitting overlay,
                        // so the stored list is the complete per-layer drawing.
                        entitiesList.Add(cList);

                        layerCount++;
                    }
                }
                else
                {
                    entitiesList.Add(tList);
                }
                // A specific element index exports just that one element.
                if (mntNum != 0 & mntNum != -1)
                {
                    break;
                }
            }

            // Missing ids become empty strings. For example, "A|B" gives comp_id "A", press_id "B"
            // and empty cart and job ids.
            string[] Prefixarray = Prefixes.Split('|');
            string comp_id = Prefixarray.Count() > 0 ? Prefixarray[0] : "";
            string press_id = Prefixarray.Count() > 1 ? Prefixarray[1] : "";
            string cart_id = Prefixarray.Count() > 2 ? Prefixarray[2] : "";
            string job_press_id = Prefixarray.Count() > 3 ? Prefixarray[3] : "";
            string job_cart_id = Prefixarray.Count() > 4 ? Prefixarray[4] : "";

            int GridDuplicationInt = 0;
            int GridPressDuplicationInt = 0;
            int GridCartDuplicationInt = 0;
            int GridPressDuplicationCounter = 0;
            int GridCartDuplicationCounter = 0;
            // Groups of label entities. All labels in a group share one facade index (Item2), and
            // each group has a different index.
            List<List<Tuple<TentitiesList, int>>> schemaPieces = new List<List<Tuple<TentitiesList, int>>>();

            List<FacGridInfo> outPressGridData = null;
            List<FacGridInfo> outCartGridData = null;
            // The press and cart grids for the whole job are computed once before any drawing is
            // consumed.
            drawData.GetGridPiecesPressDuplicate(out outPressGridData, ref GridPressDuplicationCounter, job_press_id);
            drawData.GetGridPiecesCartDuplicate(out outCartGridData, ref GridCartDuplicationCounter, job_cart_id);

            // write the total grid duplication file
            string GridDuplicationTotString = "";
            string GridPressDuplicationTotString = "";
            string GridCartDuplicationTotString = "";

            // Each pass writes one file and removes at least one entry, so the loop ends once
            // every drawing has been written or merged as a duplicate.
            while (entitiesList.Count() > 0)
            {
                List<int> empty;
                List<FacGridInfo> outGridDataSingle = null;
                empty = new List<int>();
                // With m_ExportAll set, no duplicate search runs, so each pass removes only the
                // first drawing and every drawing gets its own file.
                if (!m_ExportAll)
                {
                    // empty receives the drawData indices treated as copies of the current
                    // drawing. With UIDShowType 1 or more, the grid data for those pieces is
                    // returned as well.
                    if (UIDShowType >= 1)
                    {
                        empty = drawData.GetGridPiecesDuplicate(out outGridDataSingle, ref GridDuplicationInt, ref GridPressDuplicationInt, ref GridCartDuplicationInt, comp_id, press_id, cart_id);
                    }
                    else
                    {
                        empty = drawData.CheckDuplicate(0, ref GridDuplicationInt, ref GridPressDuplicationInt, ref GridCartDuplicationInt, comp_id, press_id, cart_id);
                    }
                }
                // The first remaining entry of each list is the drawing written on this pass, and
                // its layer name becomes the file name.
                LegendData selectedLegendData = new LegendData();
                if (legendDataList.Count > 0)
                {
                    selectedLegendData = legendDataList.First();
                }
                TentitiesList outputList = new TentitiesList();
                if (entitiesList.Count > 0)
                {
                    outputList = entitiesList.First();
                }
                string filename = "";
                if (drawData.Count > 0)
                {
                    filename = drawData.First().Layer.ToString();
                }

                if (m_assemblingSchema)
                {
                    int idxAssCounter = 0;
                    // Any exception ends labelling for this pass; labels already grouped are kept
                    // and the file is still written.
                    try
                    {
                        foreach (int removeElem in empty)
                        {
                            TentitiesList tempEntities = new TentitiesList();

                            // The label reads "component - press - cart". With a matching comp_id
                            // it is drawn rotated 90 and shifted down by half its estimated
                            // length; otherwise it is drawn flat and shifted left. For a
                            // 20-character label the shift is 20 * 21 / 2 = 210.
                            if (drawData.ElementAt(removeElem).SuperCompID.Contains(comp_id))
                            {
                                string textSuperID = drawData.ElementAt(removeElem).SuperCompID + " - " + drawData.ElementAt(removeElem).Press.SuperCompId + " - " + drawData.ElementAt(removeElem).Cart.SuperCompId;
                                double xDrawText = (drawData.ElementAt(removeElem).XCenterForText) + 10;
                                double yDrawText = (drawData.ElementAt(removeElem).YCenterForText) - (textSuperID.Count() * 21) / 2;
                                tempEntities.AddText(xDrawText, yDrawText, textSuperID, drawData.ElementAt(removeElem).Layer, 0, 0, false, 90);
                            }
                            else
                            {
                                string textSuperID = drawData.ElementAt(removeElem).SuperCompID + " - " + drawData.ElementAt(removeElem).Press.SuperCompId + " - " + drawData.ElementAt(removeElem).Cart.SuperCompId;
                                double xDrawText = (drawData.ElementAt(removeElem).XCenterForText) - (textSuperID.Count() * 21) / 2;
                                double yDrawText = (drawData.ElementAt(removeElem).YCenterForText) - 10;
                                tempEntities.AddText(xDrawText, yDrawText, textSuperID, drawData.ElementAt(removeElem).Layer, 0, 0, false,0);
                            }
                            // A label joins the group whose last label has the same facade index;
                            // if there is none, a new group is started.
                            if (schemaPieces.Count == 0)
                            {
                                List<Tuple<TentitiesList, int>> tempPieces = new List<Tuple<TentitiesList, int>>();
                                schemaPieces.Add(tempPieces);
                                schemaPieces[0].Add(new Tuple<TentitiesList, int>(tempEntities, drawData.ElementAt(removeElem).IdxJobItemFacade));
                            }
                            else
                            {
                                bool bFill = false;
                                for (int i = 0; i < schemaPieces.Count; i++)
                                {
                                    if (schemaPieces[i].Last().Item2 == drawData.ElementAt(removeElem).IdxJobItemFacade)
                                    {
                                        schemaPieces[i].Add(new Tuple<TentitiesList, int>(tempEntities, drawData.ElementAt(removeElem).IdxJobItemFacade));
                                        bFill = true;
                                        break;
                                    }
                                }
                                if (!bFill)
                                {
                                    List<Tuple<TentitiesList, int>> tempPieces = new List<Tuple<TentitiesList, int>>();
                                    schemaPieces.Add(tempPieces);
                                    schemaPieces[(schemaPieces.Count - 1)].Add(new Tuple<TentitiesList, int>(tempEntities, drawData.ElementAt(removeElem).IdxJobItemFacade));
                                }
                            }
                            idxAssCounter++;
                        }
                    }
                    catch (Exception)
                    { }

                }



                // The grid for this drawing's duplicates is drawn into the output and its CSV text
                // is added to the total. The flag passed is true only for UIDShowType 1.
                if (UIDShowType >= 1)
                {
                    string GridDuplicationOneString = "";
                    CreateGrid(ref outputList, outGridDataSingle, UIDShowType == 1 ? true : false, ref GridDuplicationOneString, false, 1);
                    GridDuplicationTotString += GridDuplicationOneString;
                }
                if (!TornevioFacXMLInfoConst.debugSingleElem)
                {
                    string writeMntTrvDxfCSVFile = "";
                    // The quantity passed is the number of duplicates, with a floor of 1 so a
                    // drawing with no duplicates still counts once.
                    CreateLegend(ref outputList, selectedLegendData.selectedMntTrv, selectedLegendData.LayerAddedFixingFitting, selectedLegendData.LayerAddedGasketFitting, selectedLegendData.xmin, selectedLegendData.xmax, selectedLegendData.ymin, selectedLegendData.ymax, dxfDir, fitPicsDir, selectedLegendData.currentJoint, Math.Max(empty.Count(), 1), drawData.ElementAt(0).SuperCompID, drawData.ElementAt(0).MaxLength, ref writeMntTrvDxfCSVFile);

                    // With UIDShowType 0, the legend's CSV text is used as the total CSV in place
                    // of grid text.
                    if (UIDShowType == 0)
                    {
                        GridDuplicationTotString += writeMntTrvDxfCSVFile;
                    }
                }

                string fileout = wname;
                // The main-view prefix is stripped from the layer name before it is used in the
                // file name.
                filename = filename.Replace(TornevioFacXMLInfoConst.MAINVIEW + "_", "");
                if (!TornevioFacXMLInfoConst.debugSingleElem)
                {
                    ApplyToCanvas(ref outputList, dxfViewsScaleFactor, dxfProfileScaleFactor, m_dxfCanvas, filename, selectedLegendData.selectedMntTrv.m_type);
                }

                // The file path is the output prefix followed by the layer name, for example
                // "C:\out\JOB" + "L1" + ".dxf".
                fileout += filename;
                fileout += ".dxf";
                DxfDocument currentDxfDocument = new DxfDocument();

                bool locked = currentDxfDocument.IsFileLocked(fileout);
                bool cancelled = false;

                // While the file is locked the user is asked again. Yes rechecks the lock; No
                // skips writing this file, but its entries are still removed below.
                while (locked && !cancelled)
                {
                    if (MessageBox.Show("Locked File:\n" + fileout, "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        locked = currentDxfDocument.IsFileLocked(fileout);
                    }
                    else
                    {
                        cancelled = true;
                    }

                }
                if (!cancelled)
                {
                    // The existing file is deleted before WriteDXF writes the new one.
                    File.Delete(fileout);
                    currentDxfDocument.WriteDXF(fileout, ref outputList, null, false, false, null, null);
                }
                // Indices are removed from highest to lowest so earlier indices stay valid. For
                // example, {2, 0, 5} becomes {5, 2, 0}.
                empty.Sort();
                empty.Reverse();
                // When no duplicates were found, the drawing just written (index 0) is removed so
                // the loop still advances.
                if (empty.Count == 0)
                {
                    empty.Add(0);
                }
                // Removing by the same index from all three lists keeps them aligned for the next
                // pass.
                foreach (int item in empty)
                {
                    drawData.RemoveAt(item);
                    entitiesList.RemoveAt(item);
                    legendDataList.RemoveAt(item);
                }
            }

            // TOT.csv is written only if some grid or legend text was collected.
            if (GridDuplicationTotString != null && GridDuplicationTotString != "")
            {
                File.WriteAllText(fileoutdxf + "TOT.csv", GridDuplicationTotString);
            }

            if (m_assemblingSchema)
            {
                TentitiesList outputList = new TentitiesList();
                DxfDocument loadDx = new DxfDocument();
                int counter = -1;
                bool bCount = false;
                // Each facade group is drawn into the shared outputList, which is cleared at the
                // start of each group.
                foreach (List<Tuple<TentitiesList, int>> schemaPart in schemaPieces)
                {
                    outputList.EntitiesNumber = 0;
                    outputList.Clear();
                    string completePath = "";

                    // The facade index is zero-padded to three digits, so 7 becomes "007". It
                    // names both the .PRN source and the "_complete.dxf" output.
                    int intTxt = schemaPart.Last().Item2;
                    string txt = intTxt.ToString("D3");
                    // Because every group has a different facade index, this condition holds for
                    // each group and each group loads its own base drawing.
                    if (counter == -1 || counter != schemaPart.Last().Item2)
                    {
                        counter = schemaPart.Last().Item2;
                        // The base drawing is read from "_" + index + ".PRN" in the output
                        // directory.
                        completePath = outputDir + "\\_" + txt + ".PRN";
                        loadDx.Load(completePath);
                        foreach (string layer in loadDx.EL.GetLayers())
                        {
                            // Layers whose names contain "ALT_SIGHT" or "MONT" are left out; all
                            // other layers are copied into the output.
                            if (layer.Contains("ALT_SIGHT") || layer.Contains("MONT"))
                            { }
                            else
                            {
                                loadDx.EL.GetLayer(layer, false).AppendTo(ref outputList, null);
                            }
                        }

                    }

                    // The piece labels gathered in the writing loop are drawn over the base
                    // drawing.
                    foreach (Tuple<TentitiesList, int> item in schemaPart)
                    {
                        item.Item1.AppendTo(ref outputList,null);
                    }
                    double yBase, yMax, xMax, xBase;
                    // Extents are measured after the labels are added, so the press grid is placed
                    // clear of them.
                    outputList.GetLimits("", false);
                    xBase = outputList.xmin;
                    xMax = outputList.xmax;
                    yBase = outputList.ymin;
                    yMax = outputList.ymax;

                    TentitiesList singleGridList = new TentitiesList();
                    string pressGridString = "";
                    CreateGrid(ref singleGridList, outPressGridData, false, ref pressGridString, true, 1);

                    // The press grid is placed 200 units to the right of the drawing, aligned with
                    // its lowest y.
                    singleGridList.Translate(xMax + 200.0, yBase);

                    singleGridList.AppendTo(ref outputList, null, true);

                    // Extents are measured again, now including the press grid, so the cart grid
                    // goes to the right of it.
                    outputList.GetLimits("", false);
                    xBase = outputList.xmin;
                    xMax = outputList.xmax;
                    yBase = outputList.ymin;
                    yMax = outputList.ymax;

                    TentitiesList gridTotList = new TentitiesList();
                    string GridDuplicationTotOneString = "";
                    CreateGrid(ref gridTotList, outCartGridData, false, ref GridDuplicationTotOneString, true, 1);

                    // The cart grid is placed 100 units right of the drawing and the press grid.
                    gridTotList.Translate(xMax + 100.0, yBase);

                    gridTotList.AppendTo(ref outputList, null, true);
                    // Both grids are built from job-wide data, so their CSV text is kept only from
                    // the first group to avoid repeating rows.
                    if (!bCount)
                    {
                        GridCartDuplicationTotString += GridDuplicationTotOneString;
                        GridPressDuplicationTotString += pressGridString;
                        bCount = true;
                    }

                    string fileout = wname;
                    fileout += txt;
                    fileout += "_complete.dxf";
                    DxfDocument currentDxfDocument = new DxfDocument();

                    bool locked = currentDxfDocument.IsFileLocked(fileout);
                    bool cancelled = false;
                    // Same lock prompt as above; answering No skips only this facade file.
                    while (locked && !cancelled)
                    {
                        if (MessageBox.Show("Locked File:\n" + fileout, "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            locked = currentDxfDocument.IsFileLocked(fileout);
                        }
                        else
                        {
                            cancelled = true;
                        }

                    }
                    if (!cancelled)
                    {
                        // An IOException while replacing the file skips this facade, and the
                        // remaining groups are still written.
                        try
                        {
                            File.Delete(fileout);
                            currentDxfDocument.WriteDXF(fileout, ref outputList, null, false, false, null, null);
                        }
                        catch (System.IO.IOException)
                        {
                        }
                    }
                }
                // The cart and press CSV files are written only when the assembly pass produced
                // text for them.
                if (GridCartDuplicationTotString != "")
                {
                    File.WriteAllText(fileoutdxf + "CART.csv", GridCartDuplicationTotString);
                }
                if (GridPressDuplicationTotString != "")
                {
                    File.WriteAllText(fileoutdxf + "PRESS.csv", GridPressDuplicationTotString);
                }
            }
            // Signals completion after all files have been written; the cancel path raises the
            // same flag early.
            CloseSignal = true;
        }
    }
}
