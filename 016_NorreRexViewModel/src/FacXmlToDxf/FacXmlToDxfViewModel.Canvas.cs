/*
 * Lays a generated drawing onto a template read from a DXF file. ApplyToCanvas takes the entities
 * in Tent as its source, empties Tent, then rebuilds it from the template. For each recognised
 * marker layer in the template, it records the lower-left corner of the marker's bounding box and
 * drops the marker geometry. In its place it puts a scaled layer from the source, a text built
 * from job fields, or a logo read from another DXF, each built at the origin. The rest of the
 * template is then copied into Tent, and each placed block is shifted by its recorded corner,
 * selected by layer name. The legend scale, font sizes, sight side and job information are read
 * from view-model fields.
 */
using System;
using System.Collections.Generic;
using BrareRel;
using NorreRex.BO;
using GalaSoft.MvvmLight;
using FppTranslator;
using System.IO;
using System.Windows;
using NorreRex.Model;

namespace NorreRex.ViewModel.FacXmlToDxf
{
    public partial class FacXmlToDxfViewModel : ViewModelBase
    {
        /// <summary>
        /// Rebuilds Tent in place, so the caller's list ends up holding the placed blocks plus the
        /// remaining template entities. dxfViewsScaleFactor scales the main and lateral views,
        /// which are looked up as the view constant, then "_", then LayerName.
        /// dxfProfileScaleFactor scales the profile view, and PieceType chooses the piece label.
        /// Tent is emptied before the File.Exists check. So if dxfCanvas names no existing file,
        /// the method returns with Tent empty and its former entities only in the local
        /// sourceEntities list.
        /// </summary>
        public void ApplyToCanvas(
            ref TentitiesList Tent, 
            double dxfViewsScaleFactor, 
            double dxfProfileScaleFactor, 
            string dxfCanvas,
            string LayerName,
            int PieceType)
        {
            // sourceEntities is the only place every GetLayer lookup below reads from, while Tent
            // becomes the output list. The code relies on sourceEntities still holding the
            // entities after Tent is cleared two lines further down.
            TentitiesList sourceEntities = new TentitiesList();
            sourceEntities.ClearEntities();
            // Tent's entities are gathered into sourceEntities first; clearing Tent before this
            // line would leave nothing to look up.
            Tent.AppendTo(ref sourceEntities);
            // From here on, anything appended to Tent is output. Because Tent is a ref parameter,
            // the caller sees the rebuilt list.
            Tent.ClearEntities();

            //Determina Piano di riferimento
            if (System.IO.File.Exists(dxfCanvas))
            {
                // The template is loaded into a new document on each call, so the marker layers
                // removed below are removed only from this in-memory copy; the code here writes
                // nothing back to dxfCanvas.
                DxfDocument canvasDocument = new DxfDocument();
                // The template is moved to the origin and measured before any marker layer is
                // read. So every xmin and ymin recorded below is in the same moved coordinates
                // that the remaining template entities keep when they are appended to Tent at the
                // end.
                canvasDocument.ReadDXFProfile(dxfCanvas, false, "", "", false, false, false, false);
                // importo il piano di riferimento nel punto di origine, in modo da avere tutto allineato
                canvasDocument.EL.MoveToOrigin(true, 0);
                //determino il quadrato che limite il piano di riferimento
                canvasDocument.EL.GetLimits();

                // Holds one entry per placed block: the marker's xmin, its ymin, and the canvas
                // layer name the block was appended under. Offsets are collected here and applied
                // only after the loop. Example: a DXF_MAINDXFVIEW marker whose box starts at (120,
                // 40) yields the entry (120, 40, "DXF_MAINDXFVIEW").
                List<Tuple<double, double, string>> TranslationVectorsList = new List<Tuple<double, double, string>>();

                //sposto gli elementi dal piano di riferimento alle posizioni stabilite
                foreach (string LayerInCanvasDxf in canvasDocument.EL.GetLayers())
                {
                    // Only these marker names are replaced; any other template layer is left as it
                    // is and reaches Tent through the final AppendTo. Every name in this condition
                    // has a matching case in the switch below, and a new marker needs both. A name
                    // listed here without a case would lose its geometry with nothing put in its
                    // place and no offset recorded. A case without a listed name is never reached,
                    // and its marker geometry would be copied to the output unchanged.
                    if (LayerInCanvasDxf == "DXF_MAINDXFVIEW"
                        || LayerInCanvasDxf == "DXF_LATERALDXFVIEW"
                        || LayerInCanvasDxf == "LEGEND_NELEM"
                        || LayerInCanvasDxf == "DXF_PROFILEDXFVIEW"

                        || LayerInCanvasDxf == "LEGEND_UNIQUEID"
                        || LayerInCanvasDxf == "LEGEND_COMPOSED_CODE_TRAT"
                        || LayerInCanvasDxf == "LEGEND_COMPONENT_CODE_TRAT"
                        || LayerInCanvasDxf == "LEGEND_DIST"
                        || LayerInCanvasDxf == "LEGEND_SUPERCOMPID"
                        || LayerInCanvasDxf == "LEGEND_DIST_DXF"
                        || LayerInCanvasDxf == "LEGEND_CART"
                        || LayerInCanvasDxf == "LEGEND_CART_DXF"
                        || LayerInCanvasDxf == "LEGEND_PRESS"
                        || LayerInCanvasDxf == "LEGEND_PRESS_DXF"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_1"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_DXF_1"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_2"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_DXF_2"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_3"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_DXF_3"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_4"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_DXF_4"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_5"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_DXF_5"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_6"
                        || LayerInCanvasDxf == "LEGEND_GEN_COMP_DXF_6"
                        || LayerInCanvasDxf == "LEGEND_FIXINGS"
                        || LayerInCanvasDxf == "LEGEND_GASKETS"

                        || LayerInCanvasDxf == "DATE"
                        || LayerInCanvasDxf == "SCALE_VIEWS"
                        || LayerInCanvasDxf == "SCALE_PROFILE"
                        || LayerInCanvasDxf == "CUSTOMER"
                        || LayerInCanvasDxf == "SITE"
                        || LayerInCanvasDxf == "LOGO"
                        || LayerInCanvasDxf == "JOB_NAME"
                        || LayerInCanvasDxf == "LEGEND_COMPOSED_DXF"
                        || LayerInCanvasDxf == "LEGEND_COMPONENT_DXF"
                        || LayerInCanvasDxf == "USER"
                        || LayerInCanvasDxf == "INFO_GRID"
                        || LayerInCanvasDxf == "SIGHT"
                        || LayerInCanvasDxf == "PIECE_TYPE")
                    {
                        // The marker's entities serve only to give a position; they are fetched
                        // and measured before the layer is emptied on the next lines.
                        TentitiesList entities = canvasDocument.EL.GetLayer(LayerInCanvasDxf, false);
                        // Only xmin and ymin are read from these limits, so the marker's size has
                        // no effect. The content placed here is not fitted to the marker box; its
                        // size comes from the scale factors and font sizes alone.
                        entities.GetLimits();
                        double ymin = entities.ymin;
                        double xmin = entities.xmin;

                        // Removing the marker geometry keeps it out of the output when the rest of
                        // the template is appended after the loop. This must come after the limits
                        // are read above, or there would be nothing to measure.
                        canvasDocument.EL.RemoveLayerEntities(LayerInCanvasDxf);

                        // Each case builds one block at the origin, records (xmin, ymin, marker
                        // layer), and appends the block to Tent under the marker layer name. There
                        // is no default case, so a matched layer without a case is simply emptied.
                        switch (LayerInCanvasDxf)
                        {
                            case "DXF_MAINDXFVIEW":
                                {
                                    // The main view is selected by MAINVIEW plus "_" plus
                                    // LayerName, so the source can hold several main views and the
                                    // caller picks one per call. It is scaled by the
                                    // dxfViewsScaleFactor parameter.
                                    TentitiesList _entMainView = sourceEntities.GetLayer(TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerName, false);
                                    // Like the other content, this view is passed through
                                    // Translate(0, 0, "", true) after scaling, so the marker
                                    // offset is applied from the same reference point.
                                    _entMainView.Scale(dxfViewsScaleFactor);
                                    _entMainView.Translate(0, 0, "", true);

                                    // The corner is only recorded here. The block stays at its
                                    // origin-based position until the loop over
                                    // TranslationVectorsList runs.
                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    // The block goes in under the marker layer name, the same name
                                    // stored as the third item of the vector just recorded. That
                                    // name is what the final Translate receives for this block.
                                    _entMainView.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "DXF_LATERALDXFVIEW":
                                {
                                    // The lateral view uses the same LayerName suffix and the same
                                    // dxfViewsScaleFactor as the main view, so both views appear
                                    // at one scale.
                                    TentitiesList _entLateralView = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LATERALVIEW + "_" + LayerName, false);
                                    _entLateralView.Scale(dxfViewsScaleFactor);
                                    // As with the main view, Scale comes before Translate(0, 0,
                                    // "", true), and the marker offset is added only after the
                                    // loop.
                                    _entLateralView.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    _entLateralView.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "DXF_PROFILEDXFVIEW":
                                {
                                    // The profile view is looked up by PROFILEVIEW alone, without
                                    // the LayerName suffix. It is scaled by dxfProfileScaleFactor,
                                    // which can differ from the views factor.
                                    TentitiesList _entProfileView = sourceEntities.GetLayer(TornevioFacXMLInfoConst.PROFILEVIEW, false);
                                    _entProfileView.Scale(dxfProfileScaleFactor);
                                    _entProfileView.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    // Like every other case, the offset is recorded even if the
                                    // source has no profile layer, so the offset step runs for
                                    // every matched marker.
                                    TranslationVectorsList.Add(translationVector);

                                    _entProfileView.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            //-------------------------------------------------------
                            //              LEGENDA      SX
                            //-------------------------------------------------------
                            case "LEGEND_NELEM":
                                {
                                    // Legend blocks are scaled by the m_dxfLegendScaleFactor field
                                    // rather than by either parameter, so their size does not
                                    // depend on the view or profile scale passed in.
                                    TentitiesList entLegendNelem = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_NELEM, false);
                                    entLegendNelem.Scale(m_dxfLegendScaleFactor);
                                    // Scale is applied before Translate(0, 0, "", true) in every
                                    // scaled case. Keeping this order means each block is sized
                                    // before it is moved to its marker corner after the loop.
                                    entLegendNelem.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendNelem.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_UNIQUEID":
                                {
                                    // Each legend marker pulls exactly one source layer through
                                    // its TornevioFacXMLInfoConst constant. Changing a constant's
                                    // value changes which source layer lands at this marker.
                                    TentitiesList entLegendUniqueId = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_UNIQUEID, false);
                                    entLegendUniqueId.Scale(m_dxfLegendScaleFactor);
                                    entLegendUniqueId.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendUniqueId.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_SUPERCOMPID":
                                {
                                    // This case comes after LEGEND_UNIQUEID here, but case order
                                    // has no effect. The order in which blocks are appended to
                                    // Tent follows only the order of names returned by GetLayers.
                                    TentitiesList entLegendSuperCompId = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_SUPERCOMPID, false);
                                    entLegendSuperCompId.Scale(m_dxfLegendScaleFactor);
                                    entLegendSuperCompId.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendSuperCompId.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_COMPOSED_CODE_TRAT":
                                {
                                    // The marker name and the source constant differ here:
                                    // LEGEND_COMPOSED_CODE_TRAT receives LAYER_LEGEND_COMPOSTO.
                                    // The LEGEND_COMPOSED_DXF case further down takes
                                    // LAYER_LEGEND_COMPOSTO_DXF instead.
                                    TentitiesList entLegendCompostoSimboli = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_COMPOSTO, false);
                                    entLegendCompostoSimboli.Scale(m_dxfLegendScaleFactor);
                                    entLegendCompostoSimboli.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendCompostoSimboli.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_COMPONENT_CODE_TRAT":
                                {
                                    // LEGEND_COMPONENT_CODE_TRAT receives LAYER_LEGEND_COMPONENT.
                                    // Its _DXF counterpart, LAYER_LEGEND_COMPONENT_DXF, is placed
                                    // by the separate LEGEND_COMPONENT_DXF marker.
                                    TentitiesList entLegendComponentSimboli = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_COMPONENT, false);
                                    entLegendComponentSimboli.Scale(m_dxfLegendScaleFactor);
                                    entLegendComponentSimboli.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendComponentSimboli.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_DIST":
                                {
                                    // LEGEND_DIST and LEGEND_DIST_DXF are separate markers fed by
                                    // separate constants. This lets the template put the two
                                    // blocks at different corners.
                                    TentitiesList entLegendDist = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_DIST, false);
                                    entLegendDist.Scale(m_dxfLegendScaleFactor);
                                    entLegendDist.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendDist.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_DIST_DXF":
                                {
                                    // This is the _DXF half of the distance pair; it uses the same
                                    // legend factor as LEGEND_DIST.
                                    TentitiesList entLegendDistDxf = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_DIST_DXF, false);
                                    entLegendDistDxf.Scale(m_dxfLegendScaleFactor);
                                    entLegendDistDxf.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendDistDxf.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_CART":
                                {
                                    // The CART pair follows the DIST pattern: two markers, two
                                    // source constants, and one shared legend factor.
                                    TentitiesList entLegendCart = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_CART, false);
                                    entLegendCart.Scale(m_dxfLegendScaleFactor);
                                    entLegendCart.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendCart.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_CART_DXF":
                                {
                                    // This is the _DXF half of the CART pair, placed at its own
                                    // marker corner.
                                    TentitiesList entLegendCartDxf = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_CART_DXF, false);
                                    entLegendCartDxf.Scale(m_dxfLegendScaleFactor);
                                    entLegendCartDxf.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendCartDxf.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_PRESS":
                                {
                                    // The PRESS pair follows the same pattern as DIST and CART.
                                    TentitiesList entLegendPress = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_PRESS, false);
                                    entLegendPress.Scale(m_dxfLegendScaleFactor);
                                    entLegendPress.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendPress.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_PRESS_DXF":
                                {
                                    // This is the _DXF half of the PRESS pair.
                                    TentitiesList entLegendPressDxf = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_PRESS_DXF, false);
                                    entLegendPressDxf.Scale(m_dxfLegendScaleFactor);
                                    entLegendPressDxf.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendPressDxf.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_GEN_COMP_1":
                                {
                                    // General component legends come in numbered pairs from 1 to
                                    // 6. For each number N, the LEGEND_GEN_COMP_N marker takes
                                    // LAYER_LEGEND_GENERAL_COMPONENT_N, and LEGEND_GEN_COMP_DXF_N
                                    // takes LAYER_LEGEND_GENERAL_COMPONENT_DXF_N. A seventh pair
                                    // would need new names in the condition above and two new
                                    // cases.
                                    TentitiesList entLegendGeneralComponent1 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_1, false);
                                    entLegendGeneralComponent1.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponent1.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponent1.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_GEN_COMP_DXF_1":
                                {
                                    // This is the _DXF partner of number 1; it is placed
                                    // independently of LEGEND_GEN_COMP_1.
                                    TentitiesList entLegendGeneralComponentDxf1 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_DXF_1, false);
                                    entLegendGeneralComponentDxf1.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponentDxf1.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponentDxf1.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_GEN_COMP_2":
                                {
                                    // This is pair number 2, built the same way as number 1.
                                    TentitiesList entLegendGeneralComponent2 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_2, false);
                                    entLegendGeneralComponent2.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponent2.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponent2.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_GEN_COMP_DXF_2":
                                {
                                    TentitiesList entLegendGeneralComponentDxf2 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_DXF_2, false);
                                    entLegendGeneralComponentDxf2.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponentDxf2.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponentDxf2.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }


                            // This is pair number 3; each number keeps its plain and _DXF layers
                            // apart.
                            case "LEGEND_GEN_COMP_3":
                                {
                                    TentitiesList entLegendGeneralComponent3 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_3, false);
                                    entLegendGeneralComponent3.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponent3.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponent3.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_GEN_COMP_DXF_3":
                                {
                                    TentitiesList entLegendGeneralComponentDxf3 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_DXF_3, false);
                                    entLegendGeneralComponentDxf3.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponentDxf3.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponentDxf3.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            // This is pair number 4.
                            case "LEGEND_GEN_COMP_4":
                                {
                                    TentitiesList entLegendGeneralComponent4 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_4, false);
                                    entLegendGeneralComponent4.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponent4.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponent4.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_GEN_COMP_DXF_4":
                                {
                                    TentitiesList entLegendGeneralComponentDxf4 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_DXF_4, false);
                                    entLegendGeneralComponentDxf4.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponentDxf4.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponentDxf4.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            // This is pair number 5.
                            case "LEGEND_GEN_COMP_5":
                                {
                                    TentitiesList entLegendGeneralComponent5 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_5, false);
                                    entLegendGeneralComponent5.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponent5.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponent5.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_GEN_COMP_DXF_5":
                                {
                                    TentitiesList entLegendGeneralComponentDxf5 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_DXF_5, false);
                                    entLegendGeneralComponentDxf5.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponentDxf5.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponentDxf5.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            // This is pair number 6, the last numbered pair handled here.
                            case "LEGEND_GEN_COMP_6":
                                {
                                    TentitiesList entLegendGeneralComponent6 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_6, false);
                                    entLegendGeneralComponent6.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponent6.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponent6.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_GEN_COMP_DXF_6":
                                {
                                    TentitiesList entLegendGeneralComponentDxf6 = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GENERAL_COMPONENT_DXF_6, false);
                                    entLegendGeneralComponentDxf6.Scale(m_dxfLegendScaleFactor);
                                    entLegendGeneralComponentDxf6.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGeneralComponentDxf6.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_FIXINGS":
                                {
                                    // The fixings legend has no _DXF partner among the markers and
                                    // is scaled by the legend factor.
                                    TentitiesList entLegendFixings = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_FIXINGS, false);
                                    entLegendFixings.Scale(m_dxfLegendScaleFactor);
                                    entLegendFixings.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendFixings.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_GASKETS":
                                {
                                    // The gaskets legend, like fixings, is a single marker with a
                                    // single source constant.
                                    TentitiesList entLegendGaskets = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_GASKETS, false);
                                    entLegendGaskets.Scale(m_dxfLegendScaleFactor);
                                    entLegendGaskets.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendGaskets.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_COMPOSED_DXF":
                                {
                                    // LEGEND_COMPOSED_DXF takes LAYER_LEGEND_COMPOSTO_DXF. It
                                    // pairs with the LEGEND_COMPOSED_CODE_TRAT case above.
                                    TentitiesList entLegendCompostoDxf = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_COMPOSTO_DXF, false);
                                    entLegendCompostoDxf.Scale(m_dxfLegendScaleFactor);
                                    entLegendCompostoDxf.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendCompostoDxf.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "LEGEND_COMPONENT_DXF":
                                {
                                    // LEGEND_COMPONENT_DXF takes LAYER_LEGEND_COMPONENT_DXF. It
                                    // pairs with the LEGEND_COMPONENT_CODE_TRAT case above.
                                    TentitiesList entLegendComponentDxF = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_LEGEND_COMPONENT_DXF, false);
                                    entLegendComponentDxF.Scale(m_dxfLegendScaleFactor);
                                    entLegendComponentDxF.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entLegendComponentDxF.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }
                            //-----------------------------------------------------------
                            //      FINE      LEGENDA      SX
                            //-----------------------------------------------------------

                            //--------------------------------------------------
                            //      GRIGLIA E INTESTAZIONE
                            //--------------------------------------------------
                            case "INFO_GRID":
                                {
                                    // The info grid is scaled with the legend factor as well, not
                                    // with the view or profile factors.
                                    TentitiesList entGrid = sourceEntities.GetLayer(TornevioFacXMLInfoConst.LAYER_INFO_GRID, false);
                                    entGrid.Scale(m_dxfLegendScaleFactor);
                                    entGrid.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entGrid.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "SIGHT":
                                {
                                    TentitiesList _entSightview = new TentitiesList();
                                    string _textSightView = "";

                                    // Only the exact value "EXT" selects the VISTA_ESTERNA
                                    // message. Any other value of m_SightView, null included,
                                    // selects VISTA_INTERNA.
                                    if (m_SightView == "EXT")
                                        _textSightView = FppTranslatorMsg.GetValue("VISTA_ESTERNA", "");
                                    else
                                        _textSightView = FppTranslatorMsg.GetValue("VISTA_INTERNA", "");

                                    // Text blocks are not scaled. They are built at (0, 0), with
                                    // their size set by the m_fontSize_sightview field, so the
                                    // recorded marker corner alone decides where the text ends up.
                                    _entSightview.AddText(0, 0, _textSightView, LayerInCanvasDxf, 0, 0, false, 0, true, m_fontSize_sightview);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    _entSightview.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            case "PIECE_TYPE":
                                {
                                    TentitiesList entPieceType = new TentitiesList();
                                    string textPieceType = "";

                                    // Only eMontante selects the MONTANTE_2 message. Every other
                                    // PieceType value, including values outside e_ModuleType,
                                    // selects TRAVERSO_2.
                                    if (PieceType == (int)e_ModuleType.eMontante)
                                        textPieceType = FppTranslatorMsg.GetValue("MONTANTE_2", "");
                                    else
                                        textPieceType = FppTranslatorMsg.GetValue("TRAVERSO_2", "");

                                    // The piece label is sized by m_fontSize_pieceType and placed
                                    // at the origin, like the other text cases.
                                    entPieceType.AddText(0, 0, textPieceType, LayerInCanvasDxf, 0, 0, false, 0, true, m_fontSize_pieceType);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    entPieceType.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            //--------------------------------------------------
                            //  DATA         <----
                            //--------------------------------------------------
                            case "DATE":
                                {
                                    TentitiesList _entDate = new TentitiesList();

                                    // The date is written exactly as m_JobGenericInfo.Date holds
                                    // it; this method applies no formatting.
                                    _entDate.AddText(0, 0, m_JobGenericInfo.Date, LayerInCanvasDxf, 0, 0, false, 0, true, m_fontSize_date);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    _entDate.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            //--------------------------------------------------
                            //  UTENTE           <----
                            //--------------------------------------------------
                            case "USER":
                                {
                                    TentitiesList _entUser = new TentitiesList();

                                    // The user text comes straight from m_JobGenericInfo.User,
                                    // sized by m_fontSize_user.
                                    _entUser.AddText(0, 0, m_JobGenericInfo.User, LayerInCanvasDxf, 0, 0, false, 0, true, m_fontSize_user);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    _entUser.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }


                            //--------------------------------------------------
                            //  SCALA                                    <----
                            //--------------------------------------------------
                            case "SCALE_VIEWS":
                                {
                                    TentitiesList _entscale = new TentitiesList();

                                    string scal = "1:";
                                    // The label is read from the m_dxfViewsScaleFactor field,
                                    // while the views were scaled above by the dxfViewsScaleFactor
                                    // parameter. It matches the drawing only when both hold the
                                    // same value. Factors up to 1 are shown as 1:N with N = 1 /
                                    // factor, so 0.5 gives 1 / 0.5 = 2, which reads "1:2", and 1
                                    // gives "1:1".
                                    if (m_dxfViewsScaleFactor <= 1)
                                    {
                                        // This prints the full double, so 0.3 yields the long
                                        // repeating value of 1 / 0.3. A factor of 0 gives an
                                        // infinite value, not an exception, because this is double
                                        // division.
                                        scal += (1 / m_dxfViewsScaleFactor).ToString();
                                    }
                                    else
                                    {
                                        // Factors above 1 overwrite scal, dropping the "1:" set
                                        // above, so 2 gives "2:1". ToString follows the current
                                        // culture's decimal separator.
                                        scal = m_dxfViewsScaleFactor.ToString();
                                        scal += ":1";
                                    }

                                    _entscale.AddText(0, 0, scal, LayerInCanvasDxf, 0, 0, false, 0, true, m_fontSize_scaleViews);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    _entscale.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            //--------------------------------------------------
                            //  SCALA PROFILO                                    <----
                            //--------------------------------------------------
                            case "SCALE_PROFILE":
                                {
                                    TentitiesList _entscale = new TentitiesList();

                                    string scal = "1:";
                                    // This follows the same rule as SCALE_VIEWS, applied to the
                                    // m_dxfProfileScaleFactor field rather than to the
                                    // dxfProfileScaleFactor parameter: 0.25 gives 1 / 0.25 = 4,
                                    // which reads "1:4", and 5 gives "5:1".
                                    if (m_dxfProfileScaleFactor <= 1)
                                    {
                                        scal += (1 / m_dxfProfileScaleFactor).ToString();
                                    }
                                    else
                                    {
                                        scal = m_dxfProfileScaleFactor.ToString();
                                        scal += ":1";
                                    }

                                    _entscale.AddText(0, 0, scal, LayerInCanvasDxf, 0, 0, false, 0, true, m_fontSize_scaleProfile);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    _entscale.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }
                            //--------------------------------------------------
                            //  CUSTOMER                                 <----
                            //--------------------------------------------------
                            case "CUSTOMER":
                                {
                                    TentitiesList _entCustomer = new TentitiesList();

                                    // Customer text is added with an empty layer name, unlike DATE
                                    // and USER, which pass the marker layer. The marker layer name
                                    // is still handed to AppendTo below, as in every other case.
                                    _entCustomer.AddText(0, 0, m_JobGenericInfo.Customer, "", 0, 0, false, 0, true, m_fontSize_customer);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    _entCustomer.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            //--------------------------------------------------
                            //  SITE                                     <----
                            //--------------------------------------------------
                            case "SITE":
                                {
                                    TentitiesList _entSite = new TentitiesList();

                                    // The site text uses RagioneSocialeCantiere and, like
                                    // CUSTOMER, passes an empty layer name to AddText.
                                    _entSite.AddText(0, 0, m_JobGenericInfo.RagioneSocialeCantiere, "", 0, 0, false, 0, true, m_fontSize_site);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    _entSite.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            //--------------------------------------------------
                            //  LOGO                                     <----
                            //--------------------------------------------------
                            case "LOGO":
                                {
                                    DxfDocument doc = new DxfDocument();
                                    // The logo is read from m_JobGenericInfo.LogoPath into its own
                                    // document. It is not scaled by any factor, so it is placed at
                                    // the size stored in that file.
                                    doc.ReadDXFProfile(m_JobGenericInfo.LogoPath, false, "", "", false, false, false, false);
                                    // The whole logo list gets the same Translate(0, 0, "", true)
                                    // as the other blocks before its marker offset is recorded.
                                    doc.EL.Translate(0, 0, "", true);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    // The logo entities are handed to AppendTo with the LOGO
                                    // marker layer name, which is also the name the final offset
                                    // uses for them.
                                    doc.EL.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }

                            //--------------------------------------------------
                            //  JOBNAME                                  <----
                            //--------------------------------------------------
                            case "JOB_NAME":
                                {
                                    TentitiesList _entJobName = new TentitiesList();

                                    // Job name text passes an empty layer name, as CUSTOMER and
                                    // SITE do, and is sized by m_fontSize_jobName.
                                    _entJobName.AddText(0, 0, m_JobGenericInfo.JobName, "", 0, 0, false, 0, true, m_fontSize_jobName);

                                    Tuple<double, double, string> translationVector = new Tuple<double, double, string>(xmin, ymin, LayerInCanvasDxf);
                                    TranslationVectorsList.Add(translationVector);

                                    _entJobName.AppendTo(ref Tent, LayerInCanvasDxf);
                                    break;
                                }
                        }
                    }
                }
                //importo tutte le altre entita che adesso nel dxf esterno sono riferite al piano esterno
                canvasDocument.EL.AppendTo(ref Tent, null);

                //traslo gli elementi del dxf esterno che adesso sono sul piano esterno sul piano interno
                foreach (Tuple<double, double, string> tV in TranslationVectorsList)
                {
                    // This runs after the remaining template entities have been appended to Tent
                    // with a null layer name. Each vector is applied with its marker layer name as
                    // the third argument, so each block built at the origin ends at its marker
                    // corner. Example: (120, 40, "DXF_MAINDXFVIEW") moves the main view from (0,
                    // 0) to (120, 40).
                    Tent.Translate(tV.Item1, tV.Item2, tV.Item3);
                }
            }
        }
    }
}
