/*
 * Builds the DXF legend for one assembled item and starts the DXF export in the background.
 * CreateLegend sorts the item's components by type, lays out fixing and gasket fitting rows with
 * their profile drawings and captions, then places the generic, header, press, cartridge,
 * secondary and composite profiles with their identifier texts, and appends the result to the
 * caller's entity list. CreateEntitiesDxfProfile loads, scales and positions one DXF file and
 * reports its bounds, which CreateLegend uses to place the next row or caption. Row positions are
 * carried in local running y values, and the caller's gridRowString and fixing fitting lists are
 * changed in place. ExportDXF runs WriteMntTrvDXF on a new BackgroundWorker, which parses the
 * input, writes the DXF and logs any exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Linq;

using GalaSoft.MvvmLight;
using System.Xml.Schema;

using BrareRel;
using FppLogManager;

using NorreRex.BO;



namespace NorreRex.ViewModel.FacXmlToDxf
{
    public partial class FacXmlToDxfViewModel : ViewModelBase
    {
        #region _methods

        /// <summary>
        /// Builds the legend entities in a local list and appends them to Tent at the end.
        /// gridRowString gets one new line with the ids, the count and maxlen. xmin, ymin and
        /// maxlen are used only for that line or not at all. xmax and ymax set where the header
        /// column starts.
        /// </summary>
        public void CreateLegend(ref TentitiesList Tent, MntTrv selectedMntTrv, List<Fixing_Fittings_Data> AddedFixingFitting, List<Gasket_Fittings_Data> AddedGasketFitting, double xmin, double xmax, double ymin, double ymax, string baseDir, string fitPicsDir, int currentJoint, int numOfDuplicate, string NEWSuperCompIDString, double maxlen, ref string gridRowString)
        {
            // Shared bounds filled by each CreateEntitiesDxfProfile call. All four stay 0 when the
            // file is missing. The second one holds the profile's middle y, not its minimum.
            double xmin_in_out, ymin_in_out, xmax_in_out, ymax_in_out;

            //Raccolgo dati
            string serie = "";
            string code = "";
            string dxfName_MntTrvGen = "";
            string serie_subGeneral = "";
            string[] code_subGeneral = null;
            string[] serie_subGeneral_2 = null;

            string serie_press = "";
            string dist = "";
            string custodia = "";
            string cartuccia = "";
            bool multijoint_mode = false;
            string tratExtType = "";
            string tratExtCode = "";
            string tratExtDescri = "";
            string tratIntType = "";
            string tratIntCode = "";
            string tratIntDescri = "";
            string SuperCompID = "";

            List<string> seconda_custodia = new List<string>();
            List<string> second_serieCustodia = new List<string>();
            List<string> dxfName_SecondCustodia = new List<string>();
            List<string> tratExtTypeS = new List<string>();
            List<string> tratExtCodeS = new List<string>();
            List<string> tratExtDescriS = new List<string>();
            List<string> tratIntTypeS = new List<string>();
            List<string> tratIntCodeS = new List<string>();
            List<string> tratIntDescriS = new List<string>();

            string serie_press_2nd = "";
            string cartuccia_2nd = "";

            // Each component sets the values for its type. If several components have the same
            // type, the last one wins, except for the types in the final else branch, which are
            // collected in lists.
            foreach (MntTrvComponent curComp in selectedMntTrv.m_components)
            {
                if (curComp.m_type == (int)FacConstants.CmpTypes.GENERIC)
                {
                    if ((curComp.m_subComponents != null) && (curComp.m_subComponents.Count() > 0))
                    {
                        // One legend row per sub-component, with code and serie kept at the same
                        // index.
                        code_subGeneral = new string[curComp.m_subComponents.Count()];
                        serie_subGeneral_2 = new string[curComp.m_subComponents.Count()];
                        int count = 0;

                        foreach (MntTrvComponent k in curComp.m_subComponents)
                        {
                            code_subGeneral[count] = k.m_code;
                            serie_subGeneral_2[count] = k.m_serie;
                            count++;
                        }
                    }
                    else
                    {
                        // A generic component without sub-components still yields one row, taken
                        // from the component itself.
                        code_subGeneral = new string[1];
                        code_subGeneral[0] = curComp.m_code;
                        serie_subGeneral_2 = new string[1];
                        serie_subGeneral_2[0] = curComp.m_serie;
                    }
                    serie_subGeneral = curComp.m_DXFFile;
                }
                else if ((curComp.m_type == (int)FacConstants.CmpTypes.SHELL) || (curComp.m_type == (int)FacConstants.CmpTypes.FLANGE))
                {
                    serie = curComp.m_code;
                    code = curComp.m_serie;
                    dxfName_MntTrvGen = curComp.m_DXFFile;
                    tratExtType = curComp.m_TrattamentiExtType;
                    tratExtCode = curComp.m_TrattamentiExtCode;
                    tratExtDescri = curComp.m_TrattamentiExtDescription;
                    tratIntType = curComp.m_TrattamentiIntType;
                    tratIntCode = curComp.m_TrattamentiIntCode;
                    tratIntDescri = curComp.m_TrattamentiIntDescription;

                    // Uses the joint-specific ID when the list reaches index currentJoint. For
                    // example, currentJoint 2 needs at least 3 entries. Otherwise the component's
                    // own compressed ID is used.
                    if (curComp.m_componentJointIDs.Count() >= (currentJoint + 1))
                    {
                        SuperCompID = curComp.m_componentJointIDs.ElementAt<Component_Joint_Data>(currentJoint).m_Compressed_ID;
                        if (SuperCompID != "")
                            multijoint_mode = true;
                    }
                    else
                    {
                        SuperCompID = curComp.m_Compressed_ID;
                        if (SuperCompID != "")
                            multijoint_mode = true;
                    }

                }
                else if (curComp.m_type == (int)FacConstants.CmpTypes.PRESS)
                {
                    serie_press = curComp.m_code;
                    serie_press_2nd = curComp.m_serie;
                    dist = curComp.m_DXFFile;
                }
                else if (curComp.m_type == (int)FacConstants.CmpTypes.CARTRIDGE)
                {
                    cartuccia = curComp.m_code;
                    cartuccia_2nd = curComp.m_serie;
                    custodia = curComp.m_DXFFile;
                }
                else
                {
                    seconda_custodia.Add(curComp.m_code);
                    second_serieCustodia.Add(curComp.m_serie);
                    dxfName_SecondCustodia.Add(curComp.m_DXFFile);
                    tratExtTypeS.Add(curComp.m_TrattamentiExtType);
                    tratExtCodeS.Add(curComp.m_TrattamentiExtCode);
                    tratExtDescriS.Add(curComp.m_TrattamentiExtDescription);
                    tratIntTypeS.Add(curComp.m_TrattamentiIntType);
                    tratIntCodeS.Add(curComp.m_TrattamentiIntCode);
                    tratIntDescriS.Add(curComp.m_TrattamentiIntDescription);
                }
            }

            // When no shell or flange gave a non-empty ID, the assembled item's own compressed ID
            // is used instead.
            if (multijoint_mode == false)
            {
                SuperCompID = selectedMntTrv.m_Compressed_ID;
            }

            //creazione Legenda
            TentitiesList legend = new TentitiesList();
            string serieECodMntTrvGen = selectedMntTrv.m_serie + " - " + selectedMntTrv.m_code;

            double distRowsY = 20;
            double distClmX = 36;
            // The header column starts 60 units to the right of the drawing and 36 (distClmX)
            // above its top. Each caption placed there moves yimax up by the same 36.
            double ximin = xmax + 60;
            double rowSize = 20;
            double tileShowSize = 40;
            double yimax = ymax + distClmX;
            // Running row bottom for fixing rows. Across all fixing groups it only grows, so the
            // rows stack upward from 0.
            double y_fittings = 0;
            double x_fittings = 0;
           
            //FIXING
            for (int i = 0; i < AddedFixingFitting.Count(); i++)
            {
                Fixing_Fittings_Data curFixing = AddedFixingFitting.ElementAt<Fixing_Fittings_Data>(i);
                for (int j = 0; j < curFixing.m_Fittings.Count(); j++)
                {
                    Fixing_Fitting curSerieFitting = curFixing.m_Fittings.ElementAt<Fixing_Fitting>(j);
                    // Removes later entries with the same code, description and serie. This
                    // changes the caller's list. Decrementing k keeps the scan on the entry that
                    // moved into the removed slot.
                    for (int k = j + 1; k < curFixing.m_Fittings.Count(); k++)
                    {
                        // NON E' AMMESSO AVERE DUE FITTINGS UGUALI
                        if ((curFixing.m_Fittings.ElementAt<Fixing_Fitting>(k).m_Code == curSerieFitting.m_Code) && (curFixing.m_Fittings.ElementAt<Fixing_Fitting>(k).m_Descr == curSerieFitting.m_Descr) && (curFixing.m_Fittings.ElementAt<Fixing_Fitting>(k).m_Serie == curSerieFitting.m_Serie))
                        {
                            curFixing.m_Fittings.RemoveAt(k);
                            k--; // Important because list will have one less item
                        }
                    }

                    TentitiesList Rettangolo = new TentitiesList();

                    // These six lines draw a tileShowSize by rowSize box, 40 by 20 before scaling,
                    // from y_fittings up, with both diagonals, in the fixing's colour.
                    Rettangolo.CreateLine(0, y_fittings, tileShowSize, y_fittings + rowSize, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS, true, 0, 0, curFixing.m_ColorId, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS);
                    Rettangolo.CreateLine(0, y_fittings + rowSize, tileShowSize, y_fittings + rowSize, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS, true, 0, 0, curFixing.m_ColorId, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS);
                    Rettangolo.CreateLine(0, y_fittings, 0, y_fittings + rowSize, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS, true, 0, 0, curFixing.m_ColorId, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS);
                    Rettangolo.CreateLine(tileShowSize, y_fittings, tileShowSize, y_fittings + rowSize, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS, true, 0, 0, curFixing.m_ColorId, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS);
                    Rettangolo.CreateLine(0, y_fittings, tileShowSize, y_fittings, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS, true, 0, 0, curFixing.m_ColorId, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS);
                    Rettangolo.CreateLine(0, y_fittings + rowSize, tileShowSize, y_fittings, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS, true, 0, 0, curFixing.m_ColorId, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS);

                    // The tile is scaled, realigned with MoveToOrigin (MinYMinX), and then lifted
                    // back to the running row bottom.
                    Rettangolo.Scale(m_scale_legend_FIXINGS_TILE);
                    Rettangolo.MoveToOrigin(true, (byte)WayDirection.MinYMinX);
                    Rettangolo.Translate(0, y_fittings, "", false);

                    Rettangolo.GetLimits("", false);

                    double height = Rettangolo.ymax - Rettangolo.ymin;

                    // The fitting picture is looked up as fitPicsDir\Brand\Serie\Code.dxf.
                    string serieCodTrat = fitPicsDir + "\\" + curSerieFitting.m_Brand + "\\" + curSerieFitting.m_Serie + "\\" + curSerieFitting.m_Code + ".dxf";

                    // The picture is placed 14 units right of the tile, centred on the tile's
                    // middle height. Its block name carries the index j.
                    CreateEntitiesDxfProfile(ref legend, serieCodTrat, Rettangolo.xmax + 14, Rettangolo.ymin + height / 2, // > XMin e YMid
                        out xmin_in_out, out ymin_in_out, out xmax_in_out, out ymax_in_out, true, m_scale_legend_FIXINGS_DXF, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS, true, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS + "_" + j);

                    // A zero xmax means the picture file was missing, so the caption starts 20
                    // units after the tile instead.
                    if (xmax_in_out != 0)
                        x_fittings = xmax_in_out + 20;
                    else
                        x_fittings = Rettangolo.xmax + 20;

                    // The caption is written at the tile's bottom edge.
                    y_fittings = Rettangolo.ymin;

                    string serFittShow = curSerieFitting.m_Brand + " - " +
                               curSerieFitting.m_Serie + " - " +
                               curSerieFitting.m_Code + " - " +
                               curSerieFitting.m_Descr;

                    legend.AddText(x_fittings, y_fittings, serFittShow, TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS,
                                            0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_FIXING, 0, 0);

                    // The next row starts 20 units above the taller of the picture and the tile,
                    // with the tile used when no picture was found.
                    if (ymax_in_out != 0)
                        y_fittings = ymax_in_out + 20;
                    else
                        y_fittings = Rettangolo.ymax + 20;

                    // Only the tile of the last fitting in each group is appended to the legend.
                    // The tiles of earlier fittings only set positions.
                    if (j == (curFixing.m_Fittings.Count() - 1))
                    {
                        Rettangolo.AppendTo(ref legend);
                    }
                }
            }

            //GASKET
            {
                // Gasket rows use a 10-unit gap. x_ymax_gasket holds the current row's top and
                // y_ymin_gasket its bottom, despite their names.
                double yPosGasket = 10;
                double x_ymax_gasket = 0, y_ymin_gasket = 0;

                for (int i = 0; i < AddedGasketFitting.Count(); i++)
                {
                    Gasket_Fittings_Data curGasketFitting = AddedGasketFitting.ElementAt<Gasket_Fittings_Data>(i);
                    Fitting_Gasket serFitt = curGasketFitting.m_Fitting;
                    TentitiesList Trattino = new TentitiesList();

                    // The start values are computed only while the top is still 0, which in
                    // practice is the first pass. With i = 0 that gives a top of 20 and a bottom
                    // of 0. Later passes reuse the values set at the end of the previous row.
                    if (x_ymax_gasket == 0)
                    {
                        x_ymax_gasket = y_ymin_gasket = 0;
                        x_ymax_gasket = i * yPosGasket + (i + 1) * rowSize;
                        y_ymin_gasket = i * yPosGasket + (i * rowSize);
                    }

                    CreaEntitaTrattini(ref Trattino, 0, x_ymax_gasket, tileShowSize, y_ymin_gasket, false, curGasketFitting.m_ColorId, TornevioFacXMLInfoConst.LAYER_LEGEND_GASKETS, true, true, true, TornevioFacXMLInfoConst.LAYER_LEGEND_GASKETS + "_TRATT_" + i);

                    Trattino.Scale(m_scale_legend_GASKET_TILE);
                    Trattino.MoveToOrigin(true, (byte)WayDirection.MinYMinX);
                    Trattino.Translate(0, y_ymin_gasket, "", false);

                    Trattino.GetLimits("", false);
                    // The top already includes the 10-unit gap. heigh is therefore the tile height
                    // plus 10.
                    x_ymax_gasket = Trattino.ymax + yPosGasket;
                    y_ymin_gasket = Trattino.ymin;

                    double heigh = x_ymax_gasket - y_ymin_gasket;

                    // Despite its name, this is a y value. The first gasket picture is centred on
                    // the row's middle. Later pictures pass the row bottom, but since centerOnymid
                    // is false only for them, their lowest point sits on that bottom.
                    double Width_DXFGasket;
                    if (i == 0)
                        Width_DXFGasket = y_ymin_gasket + (heigh / 2);
                    else
                        Width_DXFGasket = y_ymin_gasket;

                    string serieCodGasket =
                            fitPicsDir + "\\" + serFitt.m_Brand + "\\" + serFitt.m_Serie + "\\" + serFitt.m_Code + ".dxf";

                    // The out values arrive as xmin, middle y, xmax and ymax. So x_fittings
                    // becomes the picture's right edge and y_fittings its top.
                    CreateEntitiesDxfProfile(ref legend, serieCodGasket, Trattino.xmax + 14, Width_DXFGasket, // > XMax e YMid
                        out xmin_in_out, out ymin_in_out, out x_fittings, out y_fittings, true, m_scale_legend_GASKET_DXF, TornevioFacXMLInfoConst.LAYER_LEGEND_GASKETS, i == 0 ? true : false, TornevioFacXMLInfoConst.LAYER_LEGEND_GASKETS + "_" + i);

                    // Twice the distance from the middle to the top is the picture height. It is 0
                    // when the file is missing, because all outputs stay 0.
                    double diff = (y_fittings - ymin_in_out) * 2;
                    string serFittShow =

                            serFitt.m_Brand + " - " +
                            serFitt.m_Serie + " - " +
                            serFitt.m_Code + " - " +
                            serFitt.m_Descr;

                    // When the picture is taller than the row, the tile and caption are realigned
                    // around the picture's middle. The next row then starts 10 units above the
                    // picture.
                    if (diff > heigh)
                    {
                        legend.AddText(x_fittings + 20, ymin_in_out - (heigh / 2), serFittShow, TornevioFacXMLInfoConst.LAYER_LEGEND_GASKETS, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_GASKET, 0, 0);
                        Trattino.MoveToOrigin(true, (byte)WayDirection.MinYMinX);
                        Trattino.Translate(0, ymin_in_out - (heigh / 2), "", false);

                        y_ymin_gasket = y_fittings + yPosGasket;
                        x_ymax_gasket = y_ymin_gasket + rowSize;
                    }
                    else
                    {
                        // The caption follows the picture when there is one, and the tile
                        // otherwise.
                        if (diff > 0)
                            legend.AddText(x_fittings + 20, y_ymin_gasket, serFittShow, TornevioFacXMLInfoConst.LAYER_LEGEND_GASKETS, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_GASKET, 0, 0);
                        else
                            legend.AddText(Trattino.xmax + 20, y_ymin_gasket, serFittShow, TornevioFacXMLInfoConst.LAYER_LEGEND_GASKETS, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_GASKET, 0, 0);

                        // Example with a 20-unit tile after scaling and no picture: the bottom is
                        // 0 and the top is 30, so the next row gets a bottom of 40 and a top of
                        // 60.
                        y_ymin_gasket = x_ymax_gasket + yPosGasket;
                        x_ymax_gasket = y_ymin_gasket + rowSize;
                    }
                    Trattino.AppendTo(ref legend);
                }
            }

            {
                double yPosGen = 10;
                double yminGen = 0, ymaxGen = 0;

                // Non-null only when a generic component was found.
                if (code_subGeneral != null)
                {
                    for (int i = 0; i < code_subGeneral.Count(); i++)
                    {
                        TentitiesList TrattinoGen = new TentitiesList();

                        if (ymaxGen == 0)
                        {
                            yminGen = 0;
                            ymaxGen = 0;

                            // Same row arithmetic as for gaskets, with a fixed red tile. All rows
                            // share one block name suffix.
                            ymaxGen = i * yPosGen + (i + 1) * rowSize;
                            yminGen = i * yPosGen + (i * rowSize);
                        }

                        CreaEntitaTrattini(ref TrattinoGen, 0, ymaxGen, tileShowSize, yminGen, false, TornevioFacXMLInfoConst.COLOR_RED, TornevioFacXMLInfoConst.LAYER_LEGEND_DIST, true, true, true, TornevioFacXMLInfoConst.LAYER_LEGEND_DIST + "_TRATT");

                        TrattinoGen.Scale(m_scale_legend_GASKET_TILE);
                        TrattinoGen.MoveToOrigin(true, (byte)WayDirection.MinYMinX);
                        TrattinoGen.Translate(0, yminGen, "", false);

                        TrattinoGen.GetLimits("", false);
                        ymaxGen = TrattinoGen.ymax + yPosGen;
                        yminGen = TrattinoGen.ymin;

                        string serFittShow_Gen =
                                serie_subGeneral_2[i] + " - " +
                                code_subGeneral[i];

                        legend.AddText(TrattinoGen.xmax + 20, yminGen, serFittShow_Gen, TornevioFacXMLInfoConst.LAYER_LEGEND_DIST, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_COMPONENTE_DIST, 0, 0);

                        yminGen = ymaxGen + yPosGen;
                        ymaxGen = yminGen + rowSize;

                        // As with fixings, only the last generic tile is appended to the legend.
                        if (i == (code_subGeneral.Count() - 1))
                        {
                            TrattinoGen.AppendTo(ref legend);
                        }
                    }
                }
                {
                    // The generic profile is requested even with no generic component. An empty
                    // name makes the path point at baseDir itself, which File.Exists does not
                    // report as a file, so nothing is added.
                    string serieCodGen = baseDir + "\\" + serie_subGeneral;
                    CreateEntitiesDxfProfile(ref legend, serieCodGen, 0, 0, // xMin e yMin
                        out xmin_in_out, out ymin_in_out, out xmax_in_out, out ymax_in_out, true, m_scale_legend_DIST_DXF, TornevioFacXMLInfoConst.LAYER_LEGEND_DIST_DXF, true, TornevioFacXMLInfoConst.LAYER_LEGEND_DIST_DXF + "_DIST");
                    TentitiesList copyTent = new TentitiesList();

                    // copyTent receives a copy of the legend so far. The header profile is first
                    // placed there only to learn its left edge.
                    legend.AppendTo(ref copyTent, null, true);

                    {
                        //Testata del Composto (Tutti gli altri oggetti sotto)
                        string serieCodMntTrv = baseDir + "\\" + dxfName_MntTrvGen;
                        // Here xmin_in_out supplies the x for the treatment captions before the
                        // header profile goes into the legend itself.
                        CreateEntitiesDxfProfile(ref copyTent, serieCodMntTrv, ximin, yimax, // xMin e yMax
                              out xmin_in_out, out ymin_in_out, out xmax_in_out, out ymax_in_out, true, m_scale_legend_COMPMNTTRV_DXF, TornevioFacXMLInfoConst.LAYER_LEGEND_COMPONENT_DXF);

                        string serieCodMntTrv1;
                        // The external treatment line is written only inside this branch. So it
                        // appears only when some internal treatment field is set and its text
                        // differs from the internal line.
                        if (tratIntType != "" || tratIntCode != "" || tratIntDescri != "")
                        {
                            serieCodMntTrv1 = tratIntType + " - " + tratIntCode + " - " + tratIntDescri;
                            legend.AddText(xmin_in_out + tileShowSize, yimax, serieCodMntTrv1, TornevioFacXMLInfoConst.LAYER_LEGEND_COMPONENT, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_COMPONENTE_MNTTRV, 0, 0);
                            yimax = yimax + distClmX;
                            string serieCodMntTrv2 = tratExtType + " - " + tratExtCode + " - " + tratExtDescri;
                            if (serieCodMntTrv1 != serieCodMntTrv2)
                            {
                                legend.AddText(xmin_in_out + tileShowSize, yimax, serieCodMntTrv2, TornevioFacXMLInfoConst.LAYER_LEGEND_COMPONENT, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_COMPONENTE_MNTTRV, 0, 0);
                                yimax = yimax + distClmX;
                            }
                        }

                        // The header profile is placed after the treatment lines, at the raised
                        // yimax, centred on it. yimax then moves to the profile's top.
                        CreateEntitiesDxfProfile(ref legend, serieCodMntTrv, ximin, yimax, // xMin e yMax
                                  out xmin_in_out, out ymin_in_out, out xmax_in_out, out ymax_in_out, true, m_scale_legend_COMPMNTTRV_DXF, TornevioFacXMLInfoConst.LAYER_LEGEND_COMPONENT_DXF, true, TornevioFacXMLInfoConst.LAYER_LEGEND_COMPONENT_DXF);

                        yimax = ymax_in_out;

                        string serieCodMntTrv4 = code + " - " + serie;
                        // The caption is written at the header profile's middle height, 40 units
                        // right of its left edge.
                        legend.AddText(xmin_in_out + tileShowSize, ymin_in_out, serieCodMntTrv4, TornevioFacXMLInfoConst.LAYER_LEGEND_COMPONENT, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_COMPONENTE_MNTTRV, 0, 0);
                        yimax = yimax + distClmX;

                        {
                            //Distanziale
                            string serieCodMntTrvPress = baseDir + "\\" + dist;
                            // The press, cartridge and secondary profiles and their captions are
                            // all placed at the origin, each on its own layer.
                            CreateEntitiesDxfProfile(ref legend, serieCodMntTrvPress, 0, 0, // xMin e yMin
                                out xmin_in_out, out ymin_in_out, out xmax_in_out, out ymax_in_out, true, m_scale_legend_PRESS_DXF, TornevioFacXMLInfoConst.LAYER_LEGEND_PRESS_DXF, true, TornevioFacXMLInfoConst.LAYER_LEGEND_PRESS_DXF);

                            string serieCodMntTrvPress1 = serie_press_2nd + " - " + serie_press;
                            legend.AddText(0, 0, serieCodMntTrvPress1, TornevioFacXMLInfoConst.LAYER_LEGEND_PRESS, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_COMPONENTE_PRESS, 0, 0);

                            //custodia
                            string custodiaCodMntTrv = baseDir + "\\" + custodia;
                            CreateEntitiesDxfProfile(ref legend, custodiaCodMntTrv, 0, 0, // xMin e yMin
                                      out xmin_in_out, out ymin_in_out, out xmax_in_out, out ymax_in_out, true, m_scale_legend_CART_DXF, TornevioFacXMLInfoConst.LAYER_LEGEND_CART_DXF, true, TornevioFacXMLInfoConst.LAYER_LEGEND_CART_DXF);

                            string custodiaCodMntTrv1 = cartuccia_2nd + " - " + cartuccia;
                            legend.AddText(0, 0, custodiaCodMntTrv1, TornevioFacXMLInfoConst.LAYER_LEGEND_CART, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_COMPONENTE_CART, 0, 0);

                            // At most six secondary components are drawn, on layers numbered 1 to
                            // 6. Any extra entries are left out of the legend.
                            for (int i = 0; i < seconda_custodia.Count() && i < 6; i++)
                            {
                                string serieCodMntTrvSecCust = baseDir + "\\" + dxfName_SecondCustodia.ElementAt<string>(i);
                                CreateEntitiesDxfProfile(ref legend, serieCodMntTrvSecCust, 0, 0, // xMin e yMin
                                    out xmin_in_out, out ymin_in_out, out xmax_in_out, out ymax_in_out, true, m_scale_legend_GEN_COMP_DXF, TornevioFacXMLInfoConst.UNUSED_LAYER_LEGEND_GENERAL_COMPONENT_DXF_ + (i + 1), true, TornevioFacXMLInfoConst.UNUSED_LAYER_LEGEND_GENERAL_COMPONENT_DXF_ + (i + 1));
                                string serieCodMntTrvSecCust1 = second_serieCustodia.ElementAt<string>(i) + " - " + seconda_custodia.ElementAt<string>(i);

                                legend.AddText(0, 0, serieCodMntTrvSecCust1, TornevioFacXMLInfoConst.UNUSED_LAYER_LEGEND_GENERAL_COMPONENT_ + (i + 1), 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_COMPONENTE_GEN_COMP, 0, 0);
                            }

                            // The composite profile of the whole item goes at the top of the
                            // header column.
                            string dueCustCodMntTrv = baseDir + "\\" + selectedMntTrv.m_DXFFile;
                            CreateEntitiesDxfProfile(ref legend, dueCustCodMntTrv, ximin, yimax, // xMin e yMax
                                out xmin_in_out, out ymin_in_out, out xmax_in_out, out ymax_in_out, true, m_scale_legend_COMPOSTO_DXF, TornevioFacXMLInfoConst.LAYER_LEGEND_COMPOSTO_DXF, true, TornevioFacXMLInfoConst.LAYER_LEGEND_COMPOSTO_DXF);
                            yimax = ymax_in_out;

                            // Add TEXT under the Composite dxf
                            legend.AddText(xmin_in_out + tileShowSize, ymin_in_out - m_fontSize_Layer_COMPOSTO / 2, serieECodMntTrvGen, TornevioFacXMLInfoConst.LAYER_LEGEND_COMPOSTO, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_COMPOSTO, 0, 0);

                            //UniqueID Composto
                            yimax = ymin_in_out;
                            // yimax now holds the composite profile's middle y, because that is
                            // what the second out value carries. The unique ID, the element count
                            // and the new super-component ID are all written at this same point,
                            // on separate layers.
                            legend.AddText(ximin, yimax, SuperCompID,
                                TornevioFacXMLInfoConst.LAYER_LEGEND_UNIQUEID, 0, 0, false, 0, true,
                                m_dxfLegendScaleFactor * m_fontSize_Layer_UNIQUEID, 0, 0);

                            //N elementi
                            legend.AddText(ximin, yimax, numOfDuplicate.ToString(), TornevioFacXMLInfoConst.LAYER_LEGEND_NELEM, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_NELEM, 0, 0);

                            //SuperCompID
                            legend.AddText(ximin, yimax, NEWSuperCompIDString, TornevioFacXMLInfoConst.LAYER_LEGEND_SUPERCOMPID, 0, 0, false, 0, true, m_dxfLegendScaleFactor * m_fontSize_Layer_UNIQUEID, 0, 0);

                            // Only now does the finished legend reach the caller's list.
                            legend.AppendTo(ref Tent);

                            // Appends a row of the form
                            // "NEWSuperCompIDString|SuperCompID|numOfDuplicate|maxlen" after a
                            // line break.
                            gridRowString += "\n" + NEWSuperCompIDString + "|";
                            gridRowString += SuperCompID + "|";
                            gridRowString += numOfDuplicate + "|";
                            gridRowString += maxlen;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads one DXF file and adds it to Tent, scaled and positioned, under layerName and
        /// blockName. It reports the placed bounds through the out values. A missing file adds
        /// nothing, and all outputs stay 0.
        /// </summary>
        public void CreateEntitiesDxfProfile(ref TentitiesList Tent, string fileName, double _x, double _yMidorYmin,
            out double out_x, out double out_y, out double out_X_Max, out double out_Y_Max,
            bool ApplyCS = true, double _scale = 1, String layerName = "", bool centerOnymid = true, String blockName = "")
        {
            out_x = 0;
            out_y = 0;
            out_X_Max = 0;
            out_Y_Max = 0;

            DxfDocument ds = new DxfDocument();

            if (File.Exists(fileName))
            {
                ds.ReadDXFProfile(fileName, false, "", "", true, false, false, false);

                ds.EL.Scale(_scale);
                // The profile is scaled first and then realigned with MoveToOrigin (MinYMinX), so
                // the translation below is measured from that aligned position.
                ds.EL.MoveToOrigin(true, (byte)WayDirection.MinYMinX);
                ds.EL.GetLimits("", false);
                // yymid is half the scaled height, used to centre the profile on _yMidorYmin.
                double ydiffTot = ds.EL.ymax - ds.EL.ymin;
                double yymid = ydiffTot / 2;

                // Example: with a scaled height of 30 and _yMidorYmin of 50, centring translates
                // by 35. The profile then spans 35 to 65 and out_y is 50. Without centring, the
                // translation is the full 50.
                if (centerOnymid == true)
                    ds.EL.Translate(_x, _yMidorYmin - yymid, "", false);
                else
                    ds.EL.Translate(_x, _yMidorYmin, "", false);

                ds.EL.GetLimits("", false);
                out_X_Max = ds.EL.xmax;
                out_Y_Max = ds.EL.ymax;
                out_x = ds.EL.xmin;
                // out_y is the middle y, not the minimum. Callers that read it as a minimum get
                // the centre line.
                out_y = ds.EL.ymin + (ds.EL.ymax - ds.EL.ymin) / 2;

                ds.EL.AppendTo(ref Tent, layerName, false, blockName);
                // The document's entities are cleared once they have been appended to Tent.
                ds.EL.ClearEntities();
            }
        }


        public void ExportDXF()
        {
            // A new worker replaces the Worker property on every call, with progress and
            // cancellation enabled. Only the DoWork handler is attached.
            Worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            Worker.DoWork += WriteMntTrvDXF;

            Worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. Every exception is caught here, so none reaches the worker.
        /// </summary>
        public void WriteMntTrvDXF(object s, DoWorkEventArgs args)
        {
            try
            {
                // Parsing must run before the export, which reads the m_ fields.
                PharseFile();
                WriteMntTrvDXF(m_mntNum, m_fileoutdxf, m_dxfDir, m_fitPicsDir, m_dxfViewsScaleFactor, m_dxfProfileScaleFactor, m_Prefixes, m_UIDShowType);
            }
            catch (Exception ex)
            {
                // Both the message and the stack trace are logged, and CloseSignal is set to true.
                LogManager.WriteLogException("(ExportFileDXF) - EXCEPTION: " + ex.Message);
                LogManager.WriteLogException("(ExportFileDXF) - EXCEPTION StackTrace: " + ex.StackTrace);
                CloseSignal = true;
            }
        }
        #endregion
    }
}
