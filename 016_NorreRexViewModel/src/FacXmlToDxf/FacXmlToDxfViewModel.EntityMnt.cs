/*
 * Converts one MntTrv element from the façade data into CAD line entities, dimension quotes and
 * per-piece draw records. CreateEntityMnt reads the element's computed path, picks a reference
 * edge and the main angle, and rotates the outline upright or level when needed. It then reorders
 * the components so the Mnt or Trv profile comes first and the MainSchema component second,
 * because the MainSchema drawing reuses XDelta, YDeltaFromZero and MntTrvOrigin set while the
 * profile is drawn. Each profile is cut along its joint lengths into pieces that add outline
 * lines, lateral-view rectangles and quotes to ToDrawEntityList and a record to outMntTrvListDD;
 * MainSchema pieces add dashed areas and DistDrawData instead. Finally the Cartella and Campata
 * lengths are laid out as cumulative ranges and matched against the new records to fill each
 * record's Press and Cart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrareRel;
using NorreRex.Model;

namespace NorreRex.ViewModel.FacXmlToDxf
{
  public partial class FacXmlToDxfViewModel : GalaSoft.MvvmLight.ViewModelBase
  {
    //Creazione entità MntTrv
    public void CreateEntityMnt(MntTrv selectedMntTrv, ref LDPOINT MntTrvOrigin, out List<string> addedLayers, ref MntTrvDrawDataList outMntTrvListDD, int layerMntIndex, out double MainPieceAngle, out double YDeltaFromZero, double scaleFactor, out TentitiesList ToDrawEntityList)
    {
      // Collects the short layer names of every Mnt or Trv piece drawn here: the layer index, an
      // underscore and the piece number, without any view prefix. MainSchema pieces build their
      // own layer names but do not add them to this list, so the caller sees only profile layers
      // here.
      addedLayers = new List<string>();
      // Chooses the working axis for the whole method: a Mnt element is cut into pieces by lines
      // laid across its y range, anything else by lines laid across its x range. The same flag
      // decides which side is tested for touching gaskets and whether quotes are drawn vertical
      // with rotated text or horizontal.
      var isMntType = (selectedMntTrv.m_type == (int)TornevioFacXMLEnums.MntOrTrv.Mnt);
      ToDrawEntityList = new TentitiesList();
      // These four values end up holding the start point (MIN) and end point (MAX) of one chosen
      // path edge, not a true minimum and maximum of the outline. MinValue is only a placeholder;
      // the idx == 0 case overwrites all four on the first pass.
      double XMINFrom = Double.MinValue;
      double YMINFrom = Double.MinValue;
      double XMAXFrom = Double.MinValue;
      double YMAXFrom = Double.MinValue;
      //Calcolo minimo e massimo nel path
      var path = new List<Segment>();
      // Builds one segment per vertex from the computed vertex list, so a four-vertex outline
      // gives four edges in path order, and at the same time picks the reference edge that the
      // joint cut lines later start from.
      for (int idx = 0; idx < selectedMntTrv.m_pathVertex.Count(); idx++)
      {
        Segment seg = new Segment();
        MntTrvPathVertex point1, point2;
        // For every index but the last, the segment joins a vertex to the next one; the last index
        // wraps from the final computed vertex back to the first, closing the outline.
        if (idx < selectedMntTrv.m_pathVertexComputed.Count() - 1)
        {
          point1 = selectedMntTrv.m_pathVertexComputed.ElementAt(idx);
          point2 = selectedMntTrv.m_pathVertexComputed.ElementAt(idx + 1);
        }
        else
        {
          point1 = selectedMntTrv.m_pathVertexComputed.Last();
          point2 = selectedMntTrv.m_pathVertexComputed.First();
        }
        seg.MakeSegment(point1.m_x, point1.m_y, point2.m_x, point2.m_y);
        path.Add(seg);
        if (isMntType)
        {
          // For a Mnt an edge replaces the current pick when its endpoints are no higher than the
          // picked ones, which settles on the lowest edge. Worked example for the outline
          // (0,0),(0,10),(5,10),(5,0): idx 0 seeds 0 and 10; idx 1 fails both tests; idx 2 passes
          // the second test and picks y 10 down to 0; idx 3, from (5,0) to (0,0), passes and
          // leaves YMINFrom 0, YMAXFrom 0, XMINFrom 5, XMAXFrom 0, which is the bottom edge.
          if ((point1.m_y <= YMINFrom && point2.m_y <= YMAXFrom) || (point2.m_y <= YMINFrom && point1.m_y <= YMAXFrom) || idx == 0)
          {
            YMINFrom = point1.m_y;
            XMINFrom = point1.m_x;
            YMAXFrom = point2.m_y;
            XMAXFrom = point2.m_x;
          }
        }
        else
        {
          // For a Trv the same test runs on x and keeps the leftmost edge. With the same square
          // outline, idx 0 seeds XMINFrom 0 and XMAXFrom 0 from the left side and no later edge
          // passes either test, so the Trv cut lines start from that left side.
          if ((point1.m_x <= XMINFrom && point2.m_x <= XMAXFrom) || (point2.m_x <= XMINFrom && point1.m_x <= XMAXFrom) || idx == 0)
          {
            YMINFrom = point1.m_y;
            XMINFrom = point1.m_x;
            YMAXFrom = point2.m_y;
            XMAXFrom = point2.m_x;
          }
        }
      }

      #region Calcolo orientamento pezzo principale
      // MainPieceAngle is the direction of one reference edge in degrees. Later code treats 90 as
      // upright for a Mnt and 0 as level for a Trv, and rotates the drawing only when the angle
      // differs from that value.
      MainPieceAngle = 0; //nel caso di MNT -> 90, nel caso di TRV -> 0
      if (selectedMntTrv.m_type == (int)TornevioFacXMLEnums.MntOrTrv.Mnt)
      {
        Vector mntRefVector = new Vector();
        // For a Mnt the reference is path edge 0, which the side mapping further down treats as
        // the left side.
        mntRefVector.MakeVector(path.ElementAt(0));
        MainPieceAngle = mntRefVector.GetAngleInDegree();
      }
      else if (selectedMntTrv.m_type == (int)TornevioFacXMLEnums.MntOrTrv.Trv)
      {
        Vector trvRefVector = new Vector();
        // For a Trv the reference is path edge 1, which the side mapping treats as the top side;
        // this needs at least two edges in the path.
        trvRefVector.MakeVector(path.ElementAt(1));
        MainPieceAngle = trvRefVector.GetAngleInDegree();
      }
      #endregion

      double XMIN = Double.MinValue;
      double XMAX = Double.MinValue;
      double YMIN = Double.MinValue;
      double YMAX = Double.MinValue;
      //Trovo larghezza e lunghezza traverso
      GetMntTrvLimits(selectedMntTrv, ref XMIN, ref XMAX, ref YMIN, ref YMAX);

      #region Calcolo origine
      // The origin starts at the lower left corner of the limits. It is replaced by a point of the
      // rotated bottom side when a Mnt or Trv component gets rotated, and every quote and lateral
      // view is placed relative to it.
      MntTrvOrigin.x = XMIN;
      MntTrvOrigin.y = YMIN;
      #endregion

      // YDeltaFromZero stays 0 unless a Mnt or Trv component is rotated; the MainSchema component
      // then shifts its own outline by the same amount so both drawings line up.
      // YDeltFromZeroCartella is the MainSchema's own vertical offset for its joint cut lines.
      YDeltaFromZero = 0;
      double YDeltFromZeroCartella = 0;
      var componentInserted = 0;
      // Reorders m_components in place so the first Mnt or Trv component sits at index 0 and the
      // first MainSchema at index 1, with Cartella and Campata moved toward index 2. The order
      // matters because the Mnt or Trv branch sets XDelta, YDeltaFromZero and MntTrvOrigin before
      // the MainSchema branch reads them. Each pass adds one to the counter for every kind it
      // finds, including components already in place, and passes repeat until the counter reaches
      // the list length. The caller's list is changed.
      while (componentInserted < selectedMntTrv.m_components.Count())
      {
        for (int i = 0; i < selectedMntTrv.m_components.Count(); i++)
        {
          if ((selectedMntTrv.m_components[i].m_type == (int)TornevioFacXMLEnums.ProfileType.Mnt ||
              selectedMntTrv.m_components[i].m_type == (int)TornevioFacXMLEnums.ProfileType.Trv))
          {
            // A matching component already at the front stays there; otherwise it is removed and
            // reinserted at index 0, shifting the components before it back by one.
            if (i != 0)
            {
              var tmpComponent = selectedMntTrv.m_components[i];
              selectedMntTrv.m_components.RemoveAt(i);
              selectedMntTrv.m_components.Insert(0, tmpComponent);
            }
            componentInserted++;
            break;
          }
        }
        for (int i = 0; i < selectedMntTrv.m_components.Count(); i++)
        {
          if (selectedMntTrv.m_components[i].m_type == (int)TornevioFacXMLEnums.ProfileType.MainSchema)
          {
            // Removing first and then inserting at 1 keeps the Mnt or Trv component at index 0, as
            // long as the MainSchema was found at a later index.
            if (i != 1)
            {
              var tmpComponent = selectedMntTrv.m_components[i];
              selectedMntTrv.m_components.RemoveAt(i);
              selectedMntTrv.m_components.Insert(1, tmpComponent);
            }
            componentInserted++;
            break;
          }
        }
        for (int i = 0; i < selectedMntTrv.m_components.Count(); i++)
        {
          if ((selectedMntTrv.m_components[i].m_type == (int)TornevioFacXMLEnums.ProfileType.Cartella))
          {
            if (i != 1)
            {
              var tmpComponent = selectedMntTrv.m_components[i];
              selectedMntTrv.m_components.RemoveAt(i);
              selectedMntTrv.m_components.Insert(2, tmpComponent);
            }
            componentInserted++;
            break;
          }
        }
        for (int i = 0; i < selectedMntTrv.m_components.Count(); i++)
        {
          if (selectedMntTrv.m_components[i].m_type == (int)TornevioFacXMLEnums.ProfileType.Campata)
          {
            if (i != 2)
            {
              var tmpComponent = selectedMntTrv.m_components[i];
              selectedMntTrv.m_components.RemoveAt(i);
              // Math.Min keeps the insert index valid when the removal leaves fewer than two
              // items; in a two-component list the count drops to 1 and the Campata is inserted at
              // 1 instead of 2.
              selectedMntTrv.m_components.Insert(Math.Min(2, selectedMntTrv.m_components.Count()), tmpComponent);
            }
            componentInserted++;
            break;
          }
        }
      }

      // Cartella components fill tmpPressList and Campata components fill tmpCartList with one
      // entry per piece length. After all components are drawn, these lengths become cumulative
      // ranges that are matched against the new draw records.
      List<PressDrawData> tmpPressList = new List<PressDrawData>();
      List<CartDrawData> tmpCartList = new List<CartDrawData>();

      // Records appended from here on belong to this element; the final matching walks
      // outMntTrvListDD from this index, leaving records of earlier elements untouched.
      var idxPressCartStart = outMntTrvListDD.Count;

      //Ciclo componenti e creo le entità
      var XDelta = 0.0;
      // Components are handled in the order set above: Cartella and Campata only collect length
      // data, Mnt and Trv produce the main pieces with their outlines and quotes, and any other
      // type reaches the dashed MainSchema branch at the end.
      foreach (MntTrvComponent comp in selectedMntTrv.m_components)
      {
        if (comp.m_type == (int)TornevioFacXMLEnums.ProfileType.Cartella)
        {
          // With joints, m_componentJoint holds one piece length per entry, m_componentJointSize
          // the gap that goes with it and m_componentJointIDs its ID; the three are read at the
          // same index, so they must have matching counts. Without joints the component counts as
          // one piece of its full m_length and JointSize keeps whatever PressDrawData starts with.
          if (comp.m_componentJoint != null && comp.m_componentJoint.Count > 0)
          {
            for (int j = 0; j < comp.m_componentJoint.Count; j++)
            {
              PressDrawData pressDrawData = new PressDrawData();
              pressDrawData.CompressedID = comp.m_componentJointIDs[j].m_Compressed_ID;
              pressDrawData.m_serie = comp.m_serie;
              pressDrawData.m_code = comp.m_code;

              pressDrawData.MaxLength = comp.m_componentJoint[j];
              pressDrawData.JointSize = comp.m_componentJointSize[j];
              tmpPressList.Add(pressDrawData);
            }
          }
          else
          {
            PressDrawData pressDrawData = new PressDrawData();
            pressDrawData.CompressedID = comp.m_Compressed_ID;
            pressDrawData.m_serie = comp.m_serie;
            pressDrawData.m_code = comp.m_code;

            pressDrawData.MaxLength = comp.m_length;
            tmpPressList.Add(pressDrawData);
          }
        }
        else if (comp.m_type == (int)TornevioFacXMLEnums.ProfileType.Campata)
        {
          // Campata components follow the same rule as Cartella but produce CartDrawData, which
          // end up in each record's Cart instead of Press.
          if (comp.m_componentJoint != null && comp.m_componentJoint.Count > 0)
          {
            for (int j = 0; j < comp.m_componentJoint.Count; j++)
            {
              CartDrawData cartDrawData = new CartDrawData();
              cartDrawData.CompressedID = comp.m_componentJointIDs[j].m_Compressed_ID;
              cartDrawData.m_serie = comp.m_serie;
              cartDrawData.m_code = comp.m_code;
              cartDrawData.MaxLength = comp.m_componentJoint[j];
              cartDrawData.JointSize = comp.m_componentJointSize[j];
              tmpCartList.Add(cartDrawData);
            }
          }
          else
          {
            CartDrawData cartDrawData = new CartDrawData();
            cartDrawData.CompressedID = comp.m_Compressed_ID;
            cartDrawData.m_serie = comp.m_serie;
            cartDrawData.m_code = comp.m_code;
            cartDrawData.MaxLength = comp.m_length;
            tmpCartList.Add(cartDrawData);
          }
        }
        else if ((comp.m_type == (int)TornevioFacXMLEnums.ProfileType.Mnt ||
                    comp.m_type == (int)TornevioFacXMLEnums.ProfileType.Trv))
        {
          // XDelta keeps this profile's own XMINCorrection. The MainSchema branch later offsets
          // its first cut line by its own correction minus this value, so only the difference
          // between the two corrections moves the dashes.
          XDelta = comp.m_XMINCorrection;

          Segment Left = new Segment();
          Segment Right = new Segment();
          Segment Bottom = new Segment();
          Segment Top = new Segment();
          // Copies the element path into named sides using the clockwise order noted below: edge 0
          // left, 1 top, 2 right, 3 bottom. Left, Right, Top and Bottom keep the path as read and
          // feed GetCenterXY; the Seg copies made next are the ones rotated and cut into pieces.
          for (int j = 0; j < path.Count(); j++)
          {
            // elementi del path: 0 - lato sinistro, 1 - lato superiore, 2 - lato destro, 3 - lato inferiore (senso orario)
            if (j == 0)
            {
              Left.MakeSegment(path.ElementAt(j).x1, path.ElementAt(j).y1, path.ElementAt(j).x2, path.ElementAt(j).y2);
            }
            else if (j == 2)
            {
              Right.MakeSegment(path.ElementAt(j).x1, path.ElementAt(j).y1, path.ElementAt(j).x2, path.ElementAt(j).y2);
            }
            else if (j == 3)
            {
              Bottom.MakeSegment(path.ElementAt(j).x1, path.ElementAt(j).y1, path.ElementAt(j).x2, path.ElementAt(j).y2);
            }
            else
            {
              Top.MakeSegment(path.ElementAt(j).x1, path.ElementAt(j).y1, path.ElementAt(j).x2, path.ElementAt(j).y2);
            }
          }
          Segment LeftSeg, RightSeg, BottomSeg, TopSeg;
          LeftSeg = new Segment();
          LeftSeg.MakeSegment(Left.x1, Left.y1, Left.x2, Left.y2);
          BottomSeg = new Segment();
          BottomSeg.MakeSegment(Bottom.x1, Bottom.y1, Bottom.x2, Bottom.y2);
          RightSeg = new Segment();
          RightSeg.MakeSegment(Right.x1, Right.y1, Right.x2, Right.y2);
          TopSeg = new Segment();
          TopSeg.MakeSegment(Top.x1, Top.y1, Top.x2, Top.y2);

          #region Rotista pezzo
          // Rotation runs only when the SHOW_ORIGINAL_POSITION_OBL constant is 0 and the piece is
          // not already upright (Mnt at 90) or level (Trv at 0); otherwise the outline is drawn
          // where the path puts it and YDeltaFromZero stays 0.
          if (TornevioFacXMLInfoConst.SHOW_ORIGINAL_POSITION_OBL == 0)
          {
            if ((comp.m_type == (int)TornevioFacXMLEnums.ProfileType.Mnt &&
              MainPieceAngle != 90) ||
              (comp.m_type == (int)TornevioFacXMLEnums.ProfileType.Trv &&
              MainPieceAngle != 0))
            {
              if (comp.m_type == (int)TornevioFacXMLEnums.ProfileType.Mnt)
              {
                // Records the lowest endpoint y of the four sides before rotating, so the shape
                // can be put back at the same height afterwards.
                var endYsBefore = new double[] { LeftSeg.y1, LeftSeg.y2, RightSeg.y1, RightSeg.y2, BottomSeg.y1, BottomSeg.y2, TopSeg.y1, TopSeg.y2 };
                var lowestYBefore = Lowest(endYsBefore);

                // RotateOnPivot is given 90 minus the angle and the point 0, 0, bringing the
                // reference side upright; an angle of 84 gives a 6 degree turn. All four sides
                // must turn by the same amount or the outline would break apart.
                LeftSeg.RotateOnPivot(90 - MainPieceAngle, 0, 0);
                RightSeg.RotateOnPivot(90 - MainPieceAngle, 0, 0);
                BottomSeg.RotateOnPivot(90 - MainPieceAngle, 0, 0);
                TopSeg.RotateOnPivot(90 - MainPieceAngle, 0, 0);

                var endYsAfter = new double[] { LeftSeg.y1, LeftSeg.y2, RightSeg.y1, RightSeg.y2, BottomSeg.y1, BottomSeg.y2, TopSeg.y1, TopSeg.y2 };
                var lowestYAfter = Lowest(endYsAfter);

                // Turning about the origin also moves the shape up or down; Deltae is the vertical
                // shift that restores the old lowest y. If the lowest y was 0 before and -52
                // after, Deltae is 52 and every endpoint of the four sides is raised by 52.
                var Deltae = lowestYBefore - lowestYAfter;

                LeftSeg.y1 = LeftSeg.y1 + Deltae;
                LeftSeg.y2 = LeftSeg.y2 + Deltae;
                LeftSeg.MakeSegment(LeftSeg.x1, LeftSeg.y1, LeftSeg.x2, LeftSeg.y2);
                BottomSeg.y1 = BottomSeg.y1 + Deltae;
                BottomSeg.y2 = BottomSeg.y2 + Deltae;
                BottomSeg.MakeSegment(BottomSeg.x1, BottomSeg.y1, BottomSeg.x2, BottomSeg.y2);
                TopSeg.y1 = TopSeg.y1 + Deltae;
                TopSeg.y2 = TopSeg.y2 + Deltae;
                TopSeg.MakeSegment(TopSeg.x1, TopSeg.y1, TopSeg.x2, TopSeg.y2);
                RightSeg.y2 = RightSeg.y2 + Deltae;
                RightSeg.y1 = RightSeg.y1 + Deltae;
                RightSeg.MakeSegment(RightSeg.x1, RightSeg.y1, RightSeg.x2, RightSeg.y2);
                // The shift is returned through YDeltaFromZero and reused unchanged by the
                // MainSchema branch, which turns its own outline by the same angle instead of
                // measuring its lowest point again.
                YDeltaFromZero = Deltae;
              }
              else
              {
                var endYsBefore = new double[] { LeftSeg.y1, LeftSeg.y2, RightSeg.y1, RightSeg.y2, BottomSeg.y1, BottomSeg.y2, TopSeg.y1, TopSeg.y2 };
                var lowestYBefore = Lowest(endYsBefore);

                // A Trv turns by minus the angle so its top side becomes level; an angle of 3
                // gives a -3 degree turn, followed by the same lowest-y shift as the Mnt case.
                LeftSeg.RotateOnPivot(0 - MainPieceAngle, 0, 0);
                RightSeg.RotateOnPivot(0 - MainPieceAngle, 0, 0);
                BottomSeg.RotateOnPivot(0 - MainPieceAngle, 0, 0);
                TopSeg.RotateOnPivot(0 - MainPieceAngle, 0, 0);

                var endYsAfter = new double[] { LeftSeg.y1, LeftSeg.y2, RightSeg.y1, RightSeg.y2, BottomSeg.y1, BottomSeg.y2, TopSeg.y1, TopSeg.y2 };
                var lowestYAfter = Lowest(endYsAfter);

                var DeltaCal = lowestYBefore - lowestYAfter;

                LeftSeg.y1 = LeftSeg.y1 + DeltaCal;
                LeftSeg.y2 = LeftSeg.y2 + DeltaCal;
                LeftSeg.MakeSegment(LeftSeg.x1, LeftSeg.y1, LeftSeg.x2, LeftSeg.y2);
                BottomSeg.y1 = BottomSeg.y1 + DeltaCal;
                BottomSeg.y2 = BottomSeg.y2 + DeltaCal;
                BottomSeg.MakeSegment(BottomSeg.x1, BottomSeg.y1, BottomSeg.x2, BottomSeg.y2);
                TopSeg.y1 = TopSeg.y1 + DeltaCal;
                TopSeg.y2 = TopSeg.y2 + DeltaCal;
                TopSeg.MakeSegment(TopSeg.x1, TopSeg.y1, TopSeg.x2, TopSeg.y2);
                RightSeg.y2 = RightSeg.y2 + DeltaCal;
                RightSeg.y1 = RightSeg.y1 + DeltaCal;
                RightSeg.MakeSegment(RightSeg.x1, RightSeg.y1, RightSeg.x2, RightSeg.y2);
                YDeltaFromZero = DeltaCal;
              }
              // After rotation the origin moves to the bottom side's x2, which in clockwise order
              // is its left end, and to the lower of its two y values; later quotes and lateral
              // views are placed from this new origin.
              MntTrvOrigin.x = BottomSeg.x2;
              MntTrvOrigin.y = BottomSeg.y2 < BottomSeg.y1 ? BottomSeg.y2 : BottomSeg.y1;
            }
          }
          #endregion

          #region Cartella
          // A profile with no joint lengths is drawn as one piece filling the whole outline,
          // numbered 1 in all its layer names.
          if (comp.m_componentJoint.Count() == 0)
          {
            //Cartella
            //Aggiungo layer al cad
            //L'indice aggiunto al nome del layer serve a indicare il numero del profilo
            //Per ora, essendo cartella c'è un unico componente
            string layer = (layerMntIndex).ToString() + "_1";
            // Layer names join the view prefix, the element's layerMntIndex and the piece number;
            // with layerMntIndex 4 the main layer ends in _4_1 and addedLayers receives 4_1.
            string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_1";
            string layerLat = TornevioFacXMLInfoConst.LATERALVIEW + "_" + (layerMntIndex).ToString() + "_1";

            MntTrvDrawData tmpData = new MntTrvDrawData();
            // Corners follow the clockwise sides: the bottom runs right to left, so its x2 end is
            // BottomLeft and x1 is BottomRight, while the top runs left to right, so x1 is TopLeft
            // and x2 is TopRight.
            tmpData.BottomLeft.x = BottomSeg.x2;
            tmpData.BottomLeft.y = BottomSeg.y2;
            tmpData.BottomRight.x = BottomSeg.x1;
            tmpData.BottomRight.y = BottomSeg.y1;
            tmpData.TopRight.x = TopSeg.x2;
            tmpData.TopRight.y = TopSeg.y2;
            tmpData.TopLeft.x = TopSeg.x1;
            tmpData.TopLeft.y = TopSeg.y1;
            tmpData.FacadeFileName = selectedMntTrv.m_facadeFileName;
            tmpData.IdxJobItemFacade = selectedMntTrv.m_idxJobItemFacade;
            tmpData.Layer = layerMain;
            tmpData.CompressedID = comp.m_Compressed_ID;
            tmpData.m_type = comp.m_type;
            tmpData.m_serie = comp.m_serie;
            tmpData.m_code = comp.m_code;
            // A new list is made so this record holds its own list of the element's fixing
            // fittings; the Fixing_Fitting objects themselves are shared with the element.
            tmpData.FixingFits = new List<Fixing_Fitting>(selectedMntTrv.m_fixingFittings);
            LDPOINT cotaVerticaleP1, cotaVerticaleP2;
            cotaVerticaleP1 = new LDPOINT(); cotaVerticaleP2 = new LDPOINT();
            GetQuotePointFromSegments(BottomSeg, TopSeg, false, ref cotaVerticaleP1, ref cotaVerticaleP2);

            if (isMntType)
            {
              tmpData.MaxLength = comp.m_length;
            }
            else
            {
              tmpData.MaxLength = comp.m_length;
            }

            // The record is added before the assembling-schema step, which writes the text centre
            // into outMntTrvListDD.Last(), so this order must be kept.
            outMntTrvListDD.Add(tmpData);

            // The main view draws the four rotated sides on the piece's main layer; with the main
            // view off, no outline and no quote is drawn for this piece, though the record is
            // still stored.
            if (m_MainViewEnabled)
            {
              ToDrawEntityList.CreateLine(BottomSeg.x1, BottomSeg.y1, BottomSeg.x2, BottomSeg.y2, layerMain);
              ToDrawEntityList.CreateLine(TopSeg.x1, TopSeg.y1, TopSeg.x2, TopSeg.y2, layerMain);
              ToDrawEntityList.CreateLine(LeftSeg.x1, LeftSeg.y1, LeftSeg.x2, LeftSeg.y2, layerMain);
              ToDrawEntityList.CreateLine(RightSeg.x1, RightSeg.y1, RightSeg.x2, RightSeg.y2, layerMain);
            }

            if (m_assemblingSchema)
            {
              // GetCenterXY receives the sides as read from the path, not the rotated ones, and
              // the piece index -1, which marks the single-piece case; the joint loops pass their
              // joint index instead.
              var referenceXYElements = GetCenterXY(Top.x1, Top.y1, Top.x2, Top.y2, Left.x1, Left.y1, Left.x2, Left.y2,
                                                    Bottom.x1, Bottom.y1, Bottom.x2, Bottom.y2, Right.x1, Right.y1, Right.x2, Right.y2, selectedMntTrv, -1);
              outMntTrvListDD.Last().XCenterForText = referenceXYElements.Item1;
              outMntTrvListDD.Last().YCenterForText = referenceXYElements.Item2;
            }

            addedLayers.Add(layer);

            #region ViewLateral
            if (m_LateralView)
            {
              // Extents come from the rotated sides, so the lateral view covers the full height or
              // length of the piece as drawn in the main view.
              var YMinFromSegments = BottomSeg.y1 < BottomSeg.y2 ? BottomSeg.y1 : BottomSeg.y2;
              var YMaxFromSegments = TopSeg.y1 > TopSeg.y2 ? TopSeg.y1 : TopSeg.y2;
              var XMinFromSegments = LeftSeg.x1 < LeftSeg.x2 ? LeftSeg.x1 : LeftSeg.x2;
              var XMaxFromSegments = RightSeg.x1 > RightSeg.x2 ? RightSeg.x1 : RightSeg.x2;

              if (comp.m_type == (int)TornevioFacXMLEnums.ProfileType.Mnt)
              {
                // For a Mnt the lateral view is two rectangles comp.m_width wide, placed at x
                // offsets _VIEW_SPACE_1 and _VIEW_SPACE_2 from the left side's start point and
                // spanning the piece's whole y range.
                ToDrawEntityList.CreateLine(LeftSeg.x1 + comp.m_width + _VIEW_SPACE_1, YMinFromSegments, LeftSeg.x1 + _VIEW_SPACE_1, YMinFromSegments, layerLat);
                ToDrawEntityList.CreateLine(LeftSeg.x1 + _VIEW_SPACE_1, YMaxFromSegments, LeftSeg.x1 + comp.m_width + _VIEW_SPACE_1, YMaxFromSegments, layerLat);
                ToDrawEntityList.CreateLine(LeftSeg.x1 + _VIEW_SPACE_1, YMinFromSegments, LeftSeg.x1 + _VIEW_SPACE_1, YMaxFromSegments, layerLat);
                ToDrawEntityList.CreateLine(LeftSeg.x1 + comp.m_width + _VIEW_SPACE_1, YMaxFromSegments, LeftSeg.x1 + comp.m_width + _VIEW_SPACE_1, YMinFromSegments, layerLat);


                ToDrawEntityList.CreateLine(LeftSeg.x1 + comp.m_width + _VIEW_SPACE_2, YMinFromSegments, LeftSeg.x1 + _VIEW_SPACE_2, YMinFromSegments, layerLat);
                ToDrawEntityList.CreateLine(LeftSeg.x1 + _VIEW_SPACE_2, YMaxFromSegments, LeftSeg.x1 + comp.m_width + _VIEW_SPACE_2, YMaxFromSegments, layerLat);
                ToDrawEntityList.CreateLine(LeftSeg.x1 + _VIEW_SPACE_2, YMinFromSegments, LeftSeg.x1 + _VIEW_SPACE_2, YMaxFromSegments, layerLat);
                ToDrawEntityList.CreateLine(LeftSeg.x1 + comp.m_width + _VIEW_SPACE_2, YMaxFromSegments, LeftSeg.x1 + comp.m_width + _VIEW_SPACE_2, YMinFromSegments, layerLat);
              }
              else
              {
                // For a Trv the two rectangles lie horizontally, spanning the piece's x range and
                // stacked above the bottom side's y1 by the same two offsets, each comp.m_width
                // high.
                ToDrawEntityList.CreateLine(XMaxFromSegments, BottomSeg.y1 + _VIEW_SPACE_1, XMinFromSegments, BottomSeg.y1 + _VIEW_SPACE_1, layerLat);
                ToDrawEntityList.CreateLine(XMinFromSegments, BottomSeg.y1 + comp.m_width + _VIEW_SPACE_1, XMaxFromSegments, BottomSeg.y1 + comp.m_width + _VIEW_SPACE_1, layerLat);
                ToDrawEntityList.CreateLine(XMinFromSegments, BottomSeg.y1 + _VIEW_SPACE_1, XMinFromSegments, BottomSeg.y1 + comp.m_width + _VIEW_SPACE_1, layerLat);
                ToDrawEntityList.CreateLine(XMaxFromSegments, BottomSeg.y1 + comp.m_width + _VIEW_SPACE_1, XMaxFromSegments, BottomSeg.y1 + _VIEW_SPACE_1, layerLat);


                ToDrawEntityList.CreateLine(XMaxFromSegments, BottomSeg.y1 + _VIEW_SPACE_2, XMinFromSegments, BottomSeg.y1 + _VIEW_SPACE_2, layerLat);
                ToDrawEntityList.CreateLine(XMinFromSegments, BottomSeg.y1 + comp.m_width + _VIEW_SPACE_2, XMaxFromSegments, BottomSeg.y1 + comp.m_width + _VIEW_SPACE_2, layerLat);
                ToDrawEntityList.CreateLine(XMinFromSegments, BottomSeg.y1 + _VIEW_SPACE_2, XMinFromSegments, BottomSeg.y1 + comp.m_width + _VIEW_SPACE_2, layerLat);
                ToDrawEntityList.CreateLine(XMaxFromSegments, BottomSeg.y1 + comp.m_width + _VIEW_SPACE_2, XMaxFromSegments, BottomSeg.y1 + _VIEW_SPACE_2, layerLat);
              }

            }
            #endregion

            #region Calcolo guarnizioni inizio
            // Gasket counting and the length quote need the main view; without it this piece gets
            // no quote at all.
            if (m_MainViewEnabled)
            {
              LDPOINT cotaOrizzontaleP1, cotaOrizzontaleP2;
              cotaOrizzontaleP1 = new LDPOINT(); cotaOrizzontaleP2 = new LDPOINT();
              // GetGasketPosition is called with the origin and angle as they stand after any
              // rotation, before the loop below reads each gasket's begin and end coordinates.
              GetGasketPosition(ref selectedMntTrv, MntTrvOrigin, MainPieceAngle);

              int numeroQuote = 0;
              List<string> matchedData = new List<string>();
              // Counts how many distinct gaskets touch the outer side: the right side for a Mnt,
              // the top for a Trv. Only gaskets placed at the top or right position are tested,
              // and gaskets sharing the same serie, brand, code and description key count once, so
              // two identical gaskets touching the side give a count of 1.
              foreach (var gasket in selectedMntTrv.m_fittingGasket)
              {
                if (gasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_TOP || gasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_RIGHT)
                {
                  Segment gasketSegment = new Segment();
                  gasketSegment.MakeSegment(gasket.m_x_begin, gasket.m_y_begin, gasket.m_x_end, gasket.m_y_end);
                  double bottomInXIntersectPoint = 0;
                  double bottomInYIntersectPoint = 0;
                  int contactType = 0;
                  if (isMntType)
                  {
                    contactType = gasketSegment.CheckSegmentsContact(gasketSegment, RightSeg, ref bottomInXIntersectPoint, ref bottomInYIntersectPoint);
                  }
                  else
                  {
                    contactType = gasketSegment.CheckSegmentsContact(gasketSegment, TopSeg, ref bottomInXIntersectPoint, ref bottomInYIntersectPoint);
                  }
                  if (contactType != 0)
                  {
                    string gasketstring = $"{gasket.m_Serie}|{gasket.m_Brand}|{gasket.m_Code}|{gasket.m_Descr}";
                    if (matchedData.FindIndex(x => x == gasketstring) == -1)
                    {
                      matchedData.Add(gasketstring);
                      numeroQuote++;
                    }
                  }
                }
              }

              // A Mnt measures between the bottom and top sides, with the flag true, while the Trv
              // branch below measures between the left and right sides with the flag false.
              if (isMntType)
              {
                GetQuotePointFromSegments(BottomSeg, TopSeg, true, ref cotaOrizzontaleP1, ref cotaOrizzontaleP2);

                // The quote line is pushed out from the origin by QUOTEMNT plus one text slot per
                // counted gasket, a slot being the text height plus two space widths. With text
                // size 10, a space width of 2 and two gaskets, the distance grows by 2 × (10 + 4)
                // = 28.
                double CotaMNT = MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEMNT;

                CotaMNT += numeroQuote * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));

                // With the lateral view on, the base distance is QUOTEMNT_MULTIVIEWS instead; it
                // replaces the value above rather than adding to it, and the gasket slots are
                // added again.
                if (m_LateralView) {
                  CotaMNT = MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEMNT_MULTIVIEWS;
                  CotaMNT += numeroQuote * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                }

                // A Mnt gets a vertical quote on the left along its length with text turned 270
                // degrees; the Trv branch below uses a horizontal quote along the bottom without
                // rotation. In both, text height is the quote font size times scaleFactor.
                Quote cotaVerticaleMNT = new Quote((int)BrareRel.DrawQuote.Vertical_Left_External,
                                                  cotaOrizzontaleP1, cotaOrizzontaleP2, CotaMNT, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                // The Quote object is built regardless, but it only becomes entities in
                // ToDrawEntityList when SHOW_QUOTE_MNTTRV_COMP is 1.
                if (TornevioFacXMLInfoConst.SHOW_QUOTE_MNTTRV_COMP == 1)
                  cotaVerticaleMNT.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                  arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor,
                  rotateText: 270);
              }
              else
              {
                GetQuotePointFromSegments(LeftSeg, RightSeg, false, ref cotaOrizzontaleP1, ref cotaOrizzontaleP2);

                double CotaMNT = MntTrvOrigin.y + TornevioFacXMLInfoConst.QUOTEMNT;

                CotaMNT += numeroQuote * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));

                if (m_LateralView)
                {
                  CotaMNT = MntTrvOrigin.y + TornevioFacXMLInfoConst.QUOTEMNT_MULTIVIEWS;
                  CotaMNT += numeroQuote * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                }

                Quote cotaVerticaleMNT = new Quote((int)BrareRel.DrawQuote.Horizontal_Bottom_External,
                                                  cotaOrizzontaleP1, cotaOrizzontaleP2, CotaMNT, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                if (TornevioFacXMLInfoConst.SHOW_QUOTE_MNTTRV_COMP == 1)
                  cotaVerticaleMNT.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                              arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor);
              }
            }
            #endregion
          }
          else if (isMntType) //Calcolo giunti (MNT)
          {
            //segmenti nella direzione da LEFT a RIGHT
            var xL1 = YMINFrom;
            // xL1 and xL2 hold the y values of the current cut line at its two ends, starting from
            // the reference edge found above, which are values from the path as read. Adding the
            // same amount to both moves the cut straight up, so a level bottom gives level cuts.
            var xL2 = YMAXFrom;

            // Each joint entry is one piece. Example with a level bottom at y 0, lengths 1000 and
            // 1500 and gaps 10 and 10: pass 0 cuts at 1000 and draws the piece from 0 to 1000;
            // pass 1 moves the bottom to 1010 and cuts at 2510, and if that line misses the sides
            // the piece closes at the top side instead.
            for (int i = 0; i < comp.m_componentJoint.Count(); i++)
            {
              //aggiunta spessore finestratura dal giunto sulla Y
              if (xL1 != YMINFrom)
              {
                // The first pass is recognised by xL1 still being at its start value. From the
                // second pass on, the gap m_componentJointSize[i] is added before the piece, and
                // the bottom side is moved up to that line, leaving the gap undrawn between
                // pieces.
                xL1 += comp.m_componentJointSize[i];
                xL2 += comp.m_componentJointSize[i];

                // Cut lines reach from 1 left of the smallest to 1 right of the largest x of the
                // left and right sides, so they extend past both sides and can cross them even
                // when the sides lean.
                var LLPoints = new double[] { LeftSeg.x1, LeftSeg.x2, RightSeg.x1, RightSeg.x2 };
                var LowestLL = Lowest(LLPoints);
                var HighestLL = Highest(LLPoints);

                Segment splitterLocale = new Segment();
                splitterLocale.MakeSegment(LowestLL - 1, xL1, HighestLL + 1, xL2);

                double LeftFirstXIntersectPoint, LeftFirstYIntersectPoint, RightFirstXIntersectPoint, RightFirstYIntersectPoint;
                LeftFirstXIntersectPoint = 0; LeftFirstYIntersectPoint = 0; RightFirstXIntersectPoint = 0; RightFirstYIntersectPoint = 0;
                var firstLeft = LeftSeg.CalcIntersection(LeftSeg, splitterLocale, ref LeftFirstXIntersectPoint, ref LeftFirstYIntersectPoint);
                var firstRight = RightSeg.CalcIntersection(RightSeg, splitterLocale, ref RightFirstXIntersectPoint, ref RightFirstYIntersectPoint);
                // The new bottom runs from the right crossing to the left one, keeping the
                // right-to-left direction the corner mapping expects. If either crossing is
                // missing, the bottom stays where the previous piece left it.
                if (firstLeft && firstRight)
                {
                  BottomSeg.MakeSegment(RightFirstXIntersectPoint, RightFirstYIntersectPoint, LeftFirstXIntersectPoint, LeftFirstYIntersectPoint);
                }
              }

              xL1 += comp.m_componentJoint[i];
              xL2 += comp.m_componentJoint[i];

              var LLPoints2 = new double[] { LeftSeg.x1, LeftSeg.x2, RightSeg.x1, RightSeg.x2 };
              var LowestLL2 = Lowest(LLPoints2);
              var HighestLL2 = Highest(LLPoints2);
              //Segment's offsetting (creo una retta + grande, senza considerare la direzione del segmento)
              Segment splitterGlobal = new Segment();
              // The outer cut of this piece lies one piece length above the last line. When both
              // sides meet it, the piece is drawn from the current bottom up to the two crossings.
              splitterGlobal.MakeSegment(LowestLL2 - 1, xL1, HighestLL2 + 1, xL2);
              //calcolo intersezione retta del giunto con blocco
              double LeftOuterXIntersectPoint, LeftOuterYIntersectPoint, RightOuterXIntersectPoint, RightOuterYIntersectPoint;
              LeftOuterXIntersectPoint = 0; LeftOuterYIntersectPoint = 0; RightOuterXIntersectPoint = 0; RightOuterYIntersectPoint = 0;
              var outerLeft = LeftSeg.CalcIntersection(LeftSeg, splitterGlobal, ref LeftOuterXIntersectPoint, ref LeftOuterYIntersectPoint);
              var outerRight = RightSeg.CalcIntersection(RightSeg, splitterGlobal, ref RightOuterXIntersectPoint, ref RightOuterYIntersectPoint);
              if (outerLeft && outerRight)
              {
                // GetMNTPieceNumFromSegments gives the piece number used in the three layer names,
                // from the piece's bottom and its cut line.
                int componentIde = GetMNTPieceNumFromSegments(BottomSeg, splitterGlobal, (int)TornevioFacXMLEnums.ProfileType.Mnt, selectedMntTrv, MntTrvOrigin);
                string layer = (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                string layerLat = TornevioFacXMLInfoConst.LATERALVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();


                MntTrvDrawData tmpData = new MntTrvDrawData();
                tmpData.BottomLeft.x = BottomSeg.x2;
                tmpData.BottomLeft.y = BottomSeg.y2;
                tmpData.BottomRight.x = BottomSeg.x1;
                tmpData.BottomRight.y = BottomSeg.y1;
                tmpData.TopRight.x = RightOuterXIntersectPoint;
                tmpData.TopRight.y = RightOuterYIntersectPoint;
                tmpData.TopLeft.x = LeftOuterXIntersectPoint;
                tmpData.TopLeft.y = LeftOuterYIntersectPoint;
                tmpData.Layer = layerMain;
                tmpData.FacadeFileName = selectedMntTrv.m_facadeFileName;
                tmpData.IdxJobItemFacade = selectedMntTrv.m_idxJobItemFacade;
                // Each joint piece takes its own compressed ID and gap from the arrays at index i,
                // and MaxLength below is the piece length alone, without the gap; the final range
                // matching adds the gaps back.
                tmpData.CompressedID = comp.m_componentJointIDs[i].m_Compressed_ID;
                tmpData.JointSize = comp.m_componentJointSize[i];
                tmpData.m_type = comp.m_type;
                tmpData.m_serie = comp.m_serie;
                tmpData.m_code = comp.m_code;
                //Creo il segmento da LL1(BR) a UL1(TR)
                Segment isPieceSegment = new Segment();
                isPieceSegment.MakeSegment(RightOuterXIntersectPoint, RightOuterYIntersectPoint, LeftOuterXIntersectPoint, LeftOuterYIntersectPoint);

                LDPOINT cotaVerticaleP1, cotaVerticaleP2;
                cotaVerticaleP1 = new LDPOINT(); cotaVerticaleP2 = new LDPOINT();
                GetQuotePointFromSegments(BottomSeg, isPieceSegment, true, ref cotaVerticaleP1, ref cotaVerticaleP2);

                tmpData.MaxLength = comp.m_componentJoint[i];

                tmpData.FixingFits = new List<Fixing_Fitting>(selectedMntTrv.m_fixingFittings);

                outMntTrvListDD.Add(tmpData);
                addedLayers.Add(layer);

                if (m_assemblingSchema)
                {
                  var referenceXYElements = GetCenterXY(Top.x1, Top.y1, Top.x2, Top.y2, Left.x1, Left.y1, Left.x2, Left.y2,
                                                        Bottom.x1, Bottom.y1, Bottom.x2, Bottom.y2, Right.x1, Right.y1, Right.x2, Right.y2, selectedMntTrv, i);
                  outMntTrvListDD.Last().XCenterForText = referenceXYElements.Item1;
                  outMntTrvListDD.Last().YCenterForText = referenceXYElements.Item2;
                }

                if (m_MainViewEnabled)
                {
                  // The piece outline runs from the bottom's ends up to the two crossings and
                  // across between them, so a sloped cut gives a sloped top edge.
                  ToDrawEntityList.CreateLine(BottomSeg.x2, BottomSeg.y2, LeftOuterXIntersectPoint, LeftOuterYIntersectPoint, layerMain);
                  ToDrawEntityList.CreateLine(BottomSeg.x1, BottomSeg.y1, RightOuterXIntersectPoint, RightOuterYIntersectPoint, layerMain);
                  ToDrawEntityList.CreateLine(BottomSeg.x1, BottomSeg.y1, BottomSeg.x2, BottomSeg.y2, layerMain);
                  ToDrawEntityList.CreateLine(LeftOuterXIntersectPoint, LeftOuterYIntersectPoint, RightOuterXIntersectPoint, RightOuterYIntersectPoint, layerMain);

                  //Calcolo giunzione vertice alto SX -> basso DX
                  LDPOINT cotaPrimoVlatoP1, cotaPrimoVlatoP2;
                  cotaPrimoVlatoP1 = new LDPOINT(); cotaPrimoVlatoP2 = new LDPOINT();
                  Segment cotaPrimoVSegment = new Segment();
                  cotaPrimoVSegment.MakeSegment(LeftOuterXIntersectPoint, LeftOuterYIntersectPoint, RightOuterXIntersectPoint, RightOuterYIntersectPoint);
                  GetQuotePointFromSegments(BottomSeg, cotaPrimoVSegment, true, ref cotaPrimoVlatoP1, ref cotaPrimoVlatoP2);


                  if (TornevioFacXMLInfoConst.SHOW_QUOTE_MNTTRV_COMP == 1)
                  {
                    Segment quoteSideSegment = new Segment();
                    // The right side of this piece alone, from the cut's right end down to the
                    // bottom's right end, is tested for touching gaskets, so each piece counts
                    // only the gaskets along its own length when placing its quote.
                    quoteSideSegment.MakeSegment(cotaPrimoVSegment.x2, cotaPrimoVSegment.y2, BottomSeg.x1, BottomSeg.y1);
                    GetGasketPosition(ref selectedMntTrv, MntTrvOrigin, MainPieceAngle);

                    int numeroQuote = 0;
                    List<string> matchedData = new List<string>();
                    foreach (var gasket in selectedMntTrv.m_fittingGasket)
                    {
                      if (gasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_TOP || gasket.m_position == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_RIGHT)
                      {
                        Segment gasketSegment = new Segment();
                        gasketSegment.MakeSegment(gasket.m_x_begin, gasket.m_y_begin, gasket.m_x_end, gasket.m_y_end);
                        double bottomInXIntersectPoint = 0;
                        double bottomInYIntersectPoint = 0;
                        int contactType = gasketSegment.CheckSegmentsContact(gasketSegment, quoteSideSegment, ref bottomInXIntersectPoint, ref bottomInYIntersectPoint);
                        if (contactType != 0)
                        {

                          string gasketstring = $"{gasket.m_Serie}|{gasket.m_Brand}|{gasket.m_Code}|{gasket.m_Descr}";
                          if (matchedData.FindIndex(x => x == gasketstring) == -1)
                          {
                            matchedData.Add(gasketstring);
                            numeroQuote++;
                          }
                        }
                      }
                    }

                    double CotaMNT = MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEMNT;

                    CotaMNT += numeroQuote * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));

                    if (m_LateralView)
                    {
                      CotaMNT = MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEMNT_MULTIVIEWS;
                      CotaMNT += numeroQuote * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                    }


                    Quote cotaPrimoVerticale = new Quote((int)DrawQuote.Vertical_Left_External, cotaPrimoVlatoP1, cotaPrimoVlatoP2,
                                                          CotaMNT, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                    cotaPrimoVerticale.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                    arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor, rotateText: 270);
                  }
                }

                #region ViewLateral

                if (m_LateralView)
                {
                  var YMinFromSegments = BottomSeg.y1 < BottomSeg.y2 ? BottomSeg.y1 : BottomSeg.y2;
                  // The lateral rectangles start at the bottom's left end and rise to the left and
                  // right crossing heights, so the lateral top edge follows the slope of the cut.
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + _VIEW_SPACE_1, YMinFromSegments, BottomSeg.x2 + _VIEW_SPACE_1, LeftOuterYIntersectPoint, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + comp.m_width + _VIEW_SPACE_1, YMinFromSegments, BottomSeg.x2 + comp.m_width + _VIEW_SPACE_1, RightOuterYIntersectPoint, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + comp.m_width + _VIEW_SPACE_1, YMinFromSegments, BottomSeg.x2 + _VIEW_SPACE_1, YMinFromSegments, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + _VIEW_SPACE_1, LeftOuterYIntersectPoint, BottomSeg.x2 + comp.m_width + _VIEW_SPACE_1, RightOuterYIntersectPoint, layerLat);

                  //Seconda LINEA
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + _VIEW_SPACE_2, YMinFromSegments, BottomSeg.x2 + _VIEW_SPACE_2, LeftOuterYIntersectPoint, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + comp.m_width + _VIEW_SPACE_2, YMinFromSegments, BottomSeg.x2 + comp.m_width + _VIEW_SPACE_2, RightOuterYIntersectPoint, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + comp.m_width + _VIEW_SPACE_2, YMinFromSegments, BottomSeg.x2 + _VIEW_SPACE_2, YMinFromSegments, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + _VIEW_SPACE_2, LeftOuterYIntersectPoint, BottomSeg.x2 + comp.m_width + _VIEW_SPACE_2, RightOuterYIntersectPoint, layerLat);
                }

                #endregion ViewLateral

                // The cut becomes the next bottom, running left to right; on the next pass the gap
                // step rebuilds it right to left through the local cut.
                BottomSeg.MakeSegment(LeftOuterXIntersectPoint, LeftOuterYIntersectPoint, RightOuterXIntersectPoint, RightOuterYIntersectPoint);
              }
              else
              {
                // When the cut no longer meets both sides, the piece closes at the element's top
                // side, with corners taken from the current bottom and the top.
                int componentIde = GetMNTPieceNumFromSegments(BottomSeg, TopSeg, (int)TornevioFacXMLEnums.ProfileType.Mnt, selectedMntTrv, MntTrvOrigin);
                string layer = (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                string layerLat = TornevioFacXMLInfoConst.LATERALVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();

                MntTrvDrawData tmpData = new MntTrvDrawData();
                tmpData.BottomLeft.x = BottomSeg.x2;
                tmpData.BottomLeft.y = BottomSeg.y2;
                tmpData.BottomRight.x = BottomSeg.x1;
                tmpData.BottomRight.y = BottomSeg.y1;
                tmpData.TopRight.x = TopSeg.x2;
                tmpData.TopRight.y = TopSeg.y2;
                tmpData.TopLeft.x = TopSeg.x1;
                tmpData.TopLeft.y = TopSeg.y1;
                tmpData.Layer = layerMain;
                tmpData.FacadeFileName = selectedMntTrv.m_facadeFileName;
                tmpData.IdxJobItemFacade = selectedMntTrv.m_idxJobItemFacade;
                tmpData.CompressedID = comp.m_componentJointIDs[i].m_Compressed_ID;
                tmpData.JointSize = comp.m_componentJointSize[i];
                tmpData.m_type = comp.m_type;
                tmpData.m_serie = comp.m_serie;
                tmpData.m_code = comp.m_code;

                LDPOINT cotaVerticaleP1, cotaVerticaleP2;
                cotaVerticaleP1 = new LDPOINT(); cotaVerticaleP2 = new LDPOINT();
                GetQuotePointFromSegments(BottomSeg, TopSeg, true, ref cotaVerticaleP1, ref cotaVerticaleP2);

                tmpData.MaxLength = comp.m_componentJoint[i];

                tmpData.FixingFits = new List<Fixing_Fitting>(selectedMntTrv.m_fixingFittings);

                outMntTrvListDD.Add(tmpData);
                if (m_MainViewEnabled)
                {
                  ToDrawEntityList.CreateLine(BottomSeg.x1, BottomSeg.y1, BottomSeg.x2, BottomSeg.y2, layerMain);
                  // The side lines go from the bottom's ends to the upper ends of the original
                  // sides: in clockwise order the left side ends at its top, x2, and the right
                  // side starts at its top, x1.
                  ToDrawEntityList.CreateLine(BottomSeg.x2, BottomSeg.y2, LeftSeg.x2, LeftSeg.y2, layerMain);
                  ToDrawEntityList.CreateLine(BottomSeg.x1, BottomSeg.y1, RightSeg.x1, RightSeg.y1, layerMain);
                  ToDrawEntityList.CreateLine(TopSeg.x1, TopSeg.y1, TopSeg.x2, TopSeg.y2, layerMain);
                }

                if (m_assemblingSchema)
                {
                  var referenceXYElements = GetCenterXY(Top.x1, Top.y1, Top.x2, Top.y2, Left.x1, Left.y1, Left.x2, Left.y2,
                                                        Bottom.x1, Bottom.y1, Bottom.x2, Bottom.y2, Right.x1, Right.y1, Right.x2, Right.y2, selectedMntTrv, i);
                  outMntTrvListDD.Last().XCenterForText = referenceXYElements.Item1;
                  outMntTrvListDD.Last().YCenterForText = referenceXYElements.Item2;
                }

                addedLayers.Add(layer);

                #region ViewLateral
                if (m_LateralView)
                {
                  // Here the lateral rectangle starts at the higher of the bottom's two y values
                  // and ends at the higher of the top's two y values.
                  var YBottomFromSegments = BottomSeg.y1 > BottomSeg.y2 ? BottomSeg.y1 : BottomSeg.y2;
                  var YTopFromSegments = TopSeg.y1 > TopSeg.y2 ? TopSeg.y1 : TopSeg.y2;
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + comp.m_width + _VIEW_SPACE_1, YBottomFromSegments, BottomSeg.x2 + _VIEW_SPACE_1, YBottomFromSegments, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + _VIEW_SPACE_1, YBottomFromSegments, BottomSeg.x2 + _VIEW_SPACE_1, YTopFromSegments, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + comp.m_width + _VIEW_SPACE_1, YBottomFromSegments, BottomSeg.x2 + comp.m_width + _VIEW_SPACE_1, YTopFromSegments, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + _VIEW_SPACE_1, YTopFromSegments, BottomSeg.x2 + comp.m_width + _VIEW_SPACE_1, YTopFromSegments, layerLat);

                  //Seconda LINEA
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + comp.m_width + _VIEW_SPACE_2, YBottomFromSegments, BottomSeg.x2 + _VIEW_SPACE_2, YBottomFromSegments, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + _VIEW_SPACE_2, YBottomFromSegments, BottomSeg.x2 + _VIEW_SPACE_2, YTopFromSegments, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + comp.m_width + _VIEW_SPACE_2, YBottomFromSegments, BottomSeg.x2 + comp.m_width + _VIEW_SPACE_2, YTopFromSegments, layerLat);
                  ToDrawEntityList.CreateLine(BottomSeg.x2 + _VIEW_SPACE_2, YTopFromSegments, BottomSeg.x2 + comp.m_width + _VIEW_SPACE_2, YTopFromSegments, layerLat);
                }
                #endregion ViewLateral

                if (m_MainViewEnabled)
                {
                  LDPOINT cotaPezzoP1, cotaPezzoP2;
                  cotaPezzoP1 = new LDPOINT(); cotaPezzoP2 = new LDPOINT();
                  GetQuotePointFromSegments(BottomSeg, TopSeg, true, ref cotaPezzoP1, ref cotaPezzoP2);

                  // This closing piece places its quote one fixed text slot beyond QUOTEMNT, or
                  // beyond QUOTEMNT_MULTIVIEWS with the lateral view, instead of counting gaskets.
                  double CotaMNT = MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEMNT + (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                  if (m_LateralView)
                  {
                    CotaMNT = MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEMNT_MULTIVIEWS + (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                  }

                  Quote cotaPezzoVerticale = new Quote((int)DrawQuote.Vertical_Left_External, cotaPezzoP1, cotaPezzoP2,
                                                        CotaMNT, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                  if (TornevioFacXMLInfoConst.SHOW_QUOTE_MNTTRV_COMP == 1)
                    cotaPezzoVerticale.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                    arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor, rotateText: 270);
                }
              }

            }
          }
          else
          {
            //Calcolo giunti (TRV)
            //segmenti nella direzione da BOTTOM a TOP

            var yL1 = XMINFrom;
            // For a Trv the cut lines run from YMIN to YMAX, and yL1, yL2 are their x values at
            // those two heights, starting from the left edge chosen above; pieces follow one
            // another from left to right.
            var yL2 = XMAXFrom;

            for (int i = 0; i < comp.m_componentJoint.Count(); i++)
            {
              //aggiunta spessore finestratura dal giunto sulla X
              if (yL1 != XMINFrom)
              {
                yL1 += comp.m_componentJointSize[i];
                yL2 += comp.m_componentJointSize[i];

                Segment splitterLocale = new Segment();
                // The local cut reaches 1 past YMIN and YMAX so it crosses the top and bottom
                // sides; its crossings become the left side of the next piece, built bottom to
                // top.
                splitterLocale.MakeSegment(yL1, YMIN - 1, yL2, YMAX + 1);

                double BottomFirstXIntersectPoint, BottomFirstYIntersectPoint, TopFirstXIntersectPoint, TopFirstYIntersectPoint;
                BottomFirstXIntersectPoint = 0; BottomFirstYIntersectPoint = 0; TopFirstXIntersectPoint = 0; TopFirstYIntersectPoint = 0;
                var firstTop = TopSeg.CalcIntersection(TopSeg, splitterLocale, ref TopFirstXIntersectPoint, ref TopFirstYIntersectPoint);
                var firstBottom = BottomSeg.CalcIntersection(BottomSeg, splitterLocale, ref BottomFirstXIntersectPoint, ref BottomFirstYIntersectPoint);
                if (firstTop && firstBottom)
                {
                  LeftSeg.MakeSegment(BottomFirstXIntersectPoint, BottomFirstYIntersectPoint, TopFirstXIntersectPoint, TopFirstYIntersectPoint);
                }
              }

              yL1 += comp.m_componentJoint[i];
              yL2 += comp.m_componentJoint[i];
              Segment splitterGlobal = new Segment();
              // The outer cut lies one piece length to the right of the last line and, unlike the
              // local cut, ends exactly at YMIN and YMAX.
              splitterGlobal.MakeSegment(yL1, YMIN, yL2, YMAX);
              //calcolo intersezione retta del giunto con blocco
              double TopOuterXIntersectPoint, TopOuterYIntersectPoint, BottomOuterXIntersectPoint, BottomOuterYIntersectPoint;
              TopOuterXIntersectPoint = 0; TopOuterYIntersectPoint = 0; BottomOuterXIntersectPoint = 0; BottomOuterYIntersectPoint = 0;
              var outerTop = TopSeg.CalcIntersection(TopSeg, splitterGlobal, ref TopOuterXIntersectPoint, ref TopOuterYIntersectPoint);
              var outerBottom = BottomSeg.CalcIntersection(BottomSeg, splitterGlobal, ref BottomOuterXIntersectPoint, ref BottomOuterYIntersectPoint);
              if (outerTop && outerBottom)
              {
                // GetTRVPieceNumFromSegments gives the piece number for the layer names from the
                // current bottom and the cut.
                int componentIde = GetTRVPieceNumFromSegments(BottomSeg, splitterGlobal, (int)TornevioFacXMLEnums.ProfileType.Trv, selectedMntTrv, MntTrvOrigin);
                string layer = (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                string layerLat = TornevioFacXMLInfoConst.LATERALVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();

                MntTrvDrawData tmpData = new MntTrvDrawData();
                // Corners come from the current left side, which runs bottom to top so y1 is its
                // lower end, and from the two outer crossings on the bottom and top sides.
                tmpData.BottomLeft.x = LeftSeg.x1;
                tmpData.BottomLeft.y = LeftSeg.y1;
                tmpData.BottomRight.x = BottomOuterXIntersectPoint;
                tmpData.BottomRight.y = BottomOuterYIntersectPoint;
                tmpData.TopRight.x = TopOuterXIntersectPoint;
                tmpData.TopRight.y = TopOuterYIntersectPoint;
                tmpData.TopLeft.x = LeftSeg.x2;
                tmpData.TopLeft.y = LeftSeg.y2;
                tmpData.Layer = layerMain;
                tmpData.FacadeFileName = selectedMntTrv.m_facadeFileName;
                tmpData.IdxJobItemFacade = selectedMntTrv.m_idxJobItemFacade;
                tmpData.CompressedID = comp.m_componentJointIDs[i].m_Compressed_ID;
                tmpData.JointSize = comp.m_componentJointSize[i];
                tmpData.m_type = comp.m_type;
                tmpData.m_serie = comp.m_serie;
                tmpData.m_code = comp.m_code;
                //Creo il segmento da LL1(BR) a UL1(TR)
                Segment isPieceSegment = new Segment();
                isPieceSegment.MakeSegment(LeftSeg.x1, LeftSeg.y1, BottomOuterXIntersectPoint, BottomOuterYIntersectPoint);
                Segment isPieceSegmentDos = new Segment();
                isPieceSegmentDos.MakeSegment(TopOuterXIntersectPoint, TopOuterYIntersectPoint, LeftSeg.x2, LeftSeg.y2);

                LDPOINT cotaTrasversaleP1, cotaTrasversaleP2;
                cotaTrasversaleP1 = new LDPOINT(); cotaTrasversaleP2 = new LDPOINT();
                GetQuotePointFromSegments(isPieceSegment, isPieceSegmentDos, true, ref cotaTrasversaleP1, ref cotaTrasversaleP2);

                tmpData.MaxLength = comp.m_componentJoint[i];

                tmpData.FixingFits = new List<Fixing_Fitting>(selectedMntTrv.m_fixingFittings);

                outMntTrvListDD.Add(tmpData);
                if (m_MainViewEnabled)
                {
                  ToDrawEntityList.CreateLine(LeftSeg.x1, LeftSeg.y1, LeftSeg.x2, LeftSeg.y2, layerMain);
                  ToDrawEntityList.CreateLine(TopOuterXIntersectPoint, TopOuterYIntersectPoint, BottomOuterXIntersectPoint, BottomOuterYIntersectPoint, layerMain);
                  ToDrawEntityList.CreateLine(LeftSeg.x1, LeftSeg.y1, BottomOuterXIntersectPoint, BottomOuterYIntersectPoint, layerMain);
                  ToDrawEntityList.CreateLine(LeftSeg.x2, LeftSeg.y2, TopOuterXIntersectPoint, TopOuterYIntersectPoint, layerMain);
                }

                if (m_assemblingSchema)
                {
                  var referenceXYElements = GetCenterXY(Top.x1, Top.y1, Top.x2, Top.y2, Left.x1, Left.y1, Left.x2, Left.y2,
                                                        Bottom.x1, Bottom.y1, Bottom.x2, Bottom.y2, Right.x1, Right.y1, Right.x2, Right.y2, selectedMntTrv, i);
                  outMntTrvListDD.Last().XCenterForText = referenceXYElements.Item1;
                  outMntTrvListDD.Last().YCenterForText = referenceXYElements.Item2;
                }

                addedLayers.Add(layer);
                #region ViewLateral
                if (m_LateralView)
                {
                  // The Trv lateral view is two bands comp.m_width high above the left side's
                  // lower end, at offsets _VIEW_SPACE_1 and _VIEW_SPACE_2, with x taken from the
                  // piece's corners so each band matches the piece's width.
                  ToDrawEntityList.CreateLine(LeftSeg.x1, LeftSeg.y1 + _VIEW_SPACE_1, LeftSeg.x2, LeftSeg.y1 + comp.m_width + _VIEW_SPACE_1, layerLat);
                  ToDrawEntityList.CreateLine(TopOuterXIntersectPoint, LeftSeg.y1 + comp.m_width + _VIEW_SPACE_1, BottomOuterXIntersectPoint, LeftSeg.y1 + _VIEW_SPACE_1, layerLat);
                  ToDrawEntityList.CreateLine(LeftSeg.x1, LeftSeg.y1 + _VIEW_SPACE_1, BottomOuterXIntersectPoint, LeftSeg.y1 + _VIEW_SPACE_1, layerLat);
                  ToDrawEntityList.CreateLine(LeftSeg.x2, LeftSeg.y1 + comp.m_width + _VIEW_SPACE_1, TopOuterXIntersectPoint, LeftSeg.y1 + comp.m_width + _VIEW_SPACE_1, layerLat);

                  ToDrawEntityList.CreateLine(LeftSeg.x1, LeftSeg.y1 + _VIEW_SPACE_2, LeftSeg.x2, LeftSeg.y1 + comp.m_width + _VIEW_SPACE_2, layerLat);
                  ToDrawEntityList.CreateLine(TopOuterXIntersectPoint, LeftSeg.y1 + comp.m_width + _VIEW_SPACE_2, BottomOuterXIntersectPoint, LeftSeg.y1 + _VIEW_SPACE_2, layerLat);
                  ToDrawEntityList.CreateLine(LeftSeg.x1, LeftSeg.y1 + _VIEW_SPACE_2, BottomOuterXIntersectPoint, LeftSeg.y1 + _VIEW_SPACE_2, layerLat);
                  ToDrawEntityList.CreateLine(LeftSeg.x2, LeftSeg.y1 + comp.m_width + _VIEW_SPACE_2, TopOuterXIntersectPoint, LeftSeg.y1 + comp.m_width + _VIEW_SPACE_2, layerLat);
                }
                #endregion ViewLateral
                if (m_MainViewEnabled)
                {
                  LDPOINT cotaTrasversaleQuoteP1, cotaTrasversaleQuoteP2;
                  cotaTrasversaleQuoteP1 = new LDPOINT(); cotaTrasversaleQuoteP2 = new LDPOINT();
                  Segment cotaTrasversaleSegment = new Segment();
                  cotaTrasversaleSegment.MakeSegment(TopOuterXIntersectPoint, TopOuterYIntersectPoint, BottomOuterXIntersectPoint, BottomOuterYIntersectPoint);
                  GetQuotePointFromSegments(LeftSeg, cotaTrasversaleSegment, true, ref cotaTrasversaleQuoteP1, ref cotaTrasversaleQuoteP2);

                  if (TornevioFacXMLInfoConst.SHOW_QUOTE_MNTTRV_COMP == 1)
                  {
                    double CotaMNT = MntTrvOrigin.y + TornevioFacXMLInfoConst.QUOTEMNT + (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                    Quote cotaPrimoVerticale;
                    // With the lateral view on, the quote moves out to QUOTEMNT_MULTIVIEWS and
                    // goes on the lateral layer; otherwise it stays on the main layer at QUOTEMNT
                    // plus one text slot.
                    if (m_LateralView)
                    {
                      CotaMNT = MntTrvOrigin.y + TornevioFacXMLInfoConst.QUOTEMNT_MULTIVIEWS + (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                      cotaPrimoVerticale = new Quote((int)DrawQuote.Horizontal_Bottom_External, cotaTrasversaleQuoteP1, cotaTrasversaleQuoteP2,
                                                      CotaMNT, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerLat, -1);
                    }
                    else
                    {
                      cotaPrimoVerticale = new Quote((int)DrawQuote.Horizontal_Bottom_External, cotaTrasversaleQuoteP1, cotaTrasversaleQuoteP2,
                                                      CotaMNT, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                    }
                    cotaPrimoVerticale.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                    arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor);
                  }
                }

                // The cut becomes the next left side, running top to bottom; on the next pass the
                // gap step rebuilds it bottom to top.
                LeftSeg.MakeSegment(TopOuterXIntersectPoint, TopOuterYIntersectPoint, BottomOuterXIntersectPoint, BottomOuterYIntersectPoint);
              }
              else
              {
                // When the cut no longer meets both top and bottom, the piece runs from the
                // current left side to the element's right side and takes its right corners from
                // the bottom and top sides.
                int componentIde = GetTRVPieceNumFromSegments(RightSeg, LeftSeg, (int)TornevioFacXMLEnums.ProfileType.Trv, selectedMntTrv, MntTrvOrigin);
                string layer = (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                string layerLat = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();

                MntTrvDrawData tmpData = new MntTrvDrawData();
                tmpData.BottomLeft.x = LeftSeg.x1;
                tmpData.BottomLeft.y = LeftSeg.y1;
                tmpData.BottomRight.x = BottomSeg.x1;
                tmpData.BottomRight.y = BottomSeg.y1;
                tmpData.TopRight.x = TopSeg.x2;
                tmpData.TopRight.y = TopSeg.y2;
                tmpData.TopLeft.x = LeftSeg.x2;
                tmpData.TopLeft.y = LeftSeg.y2;
                tmpData.Layer = layerMain;
                tmpData.FacadeFileName = selectedMntTrv.m_facadeFileName;
                tmpData.IdxJobItemFacade = selectedMntTrv.m_idxJobItemFacade;
                tmpData.CompressedID = comp.m_componentJointIDs[i].m_Compressed_ID;
                tmpData.JointSize = comp.m_componentJointSize[i];
                tmpData.m_type = comp.m_type;
                tmpData.m_serie = comp.m_serie;
                tmpData.m_code = comp.m_code;

                LDPOINT cotaTrasversaleP1, cotaTrasversaleP2;
                cotaTrasversaleP1 = new LDPOINT(); cotaTrasversaleP2 = new LDPOINT();
                GetQuotePointFromSegments(BottomSeg, TopSeg, true, ref cotaTrasversaleP1, ref cotaTrasversaleP2);

                tmpData.MaxLength = comp.m_componentJoint[i];

                tmpData.FixingFits = new List<Fixing_Fitting>(selectedMntTrv.m_fixingFittings);

                outMntTrvListDD.Add(tmpData);
                addedLayers.Add(layer);

                if (m_assemblingSchema)
                {
                  var referenceXYElements = GetCenterXY(Top.x1, Top.y1, Top.x2, Top.y2, Left.x1, Left.y1, Left.x2, Left.y2,
                                                        Bottom.x1, Bottom.y1, Bottom.x2, Bottom.y2, Right.x1, Right.y1, Right.x2, Right.y2, selectedMntTrv, i);
                  outMntTrvListDD.Last().XCenterForText = referenceXYElements.Item1;
                  outMntTrvListDD.Last().YCenterForText = referenceXYElements.Item2;
                }

                // The outline joins the bottom's right end to the current left side, draws the
                // left side, and closes up to the right side's top and the top side's end.
                if (m_MainViewEnabled)
                {
                  ToDrawEntityList.CreateLine(BottomSeg.x1, BottomSeg.y1, LeftSeg.x1, LeftSeg.y1, layerMain);
                  ToDrawEntityList.CreateLine(LeftSeg.x1, LeftSeg.y1, LeftSeg.x2, LeftSeg.y2, layerMain);
                  ToDrawEntityList.CreateLine(BottomSeg.x1, BottomSeg.y1, RightSeg.x1, RightSeg.y1, layerMain);
                  ToDrawEntityList.CreateLine(LeftSeg.x2, LeftSeg.y2, TopSeg.x2, TopSeg.y2, layerMain);

                  LDPOINT cotaTrasversaleQuoteP1, cotaTrasversaleQuoteP2;
                  cotaTrasversaleQuoteP1 = new LDPOINT(); cotaTrasversaleQuoteP2 = new LDPOINT();
                  GetQuotePointFromSegments(LeftSeg, RightSeg, true, ref cotaTrasversaleQuoteP1, ref cotaTrasversaleQuoteP2);

                  Quote cotaPezzoTrasversale;
                  double CotaMNT = MntTrvOrigin.y + TornevioFacXMLInfoConst.QUOTEMNT + (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                  if (m_LateralView)
                  {
                    CotaMNT = MntTrvOrigin.y + TornevioFacXMLInfoConst.QUOTEMNT_MULTIVIEWS + (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                    cotaPezzoTrasversale = new Quote((int)DrawQuote.Horizontal_Bottom_External, cotaTrasversaleQuoteP1, cotaTrasversaleQuoteP2,
                                                      CotaMNT, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerLat, -1);
                  }
                  else
                  {
                    cotaPezzoTrasversale = new Quote((int)DrawQuote.Horizontal_Bottom_External, cotaTrasversaleQuoteP1, cotaTrasversaleQuoteP2,
                                                      CotaMNT, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                  }
                  if (TornevioFacXMLInfoConst.SHOW_QUOTE_MNTTRV_COMP == 1)
                    cotaPezzoTrasversale.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                      arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor);
                }
              }
            }
            //fine giunto
          }
          #endregion Cartella
        }
        else
        {
          // Every component that is not Cartella, Campata, Mnt or Trv lands here; only a
          // MainSchema with a non-empty computed path is drawn, as dashed areas in the COLOR_RED
          // constant.
          var colorBasedOnCompletedComponent = TornevioFacXMLInfoConst.COLOR_RED;

          #region Calcolo trattini MNT
          //Calcolo trattini MNT
          if (comp.m_type == (int)TornevioFacXMLEnums.ProfileType.MainSchema && 
              comp.m_pathComponentVertexComputed.Count()>0)
          {
            Segment Left = new Segment();
            Segment Right = new Segment();
            Segment Bottom = new Segment();
            Segment Top = new Segment();
            // The component's own computed vertices give left, top and right as consecutive pairs,
            // and the closing pair from last to first becomes the bottom, matching the clockwise
            // order of the element path.
            for (int j = 0; j < comp.m_pathComponentVertexComputed.Count() - 1; j++)
            {
              // elementi del path: 0 - lato sinistro, 1 - lato superiore, 2 - lato destro, 3 - lato inferiore (senso orario)
              if (j == 0)
              {
                Left.MakeSegment(comp.m_pathComponentVertexComputed.ElementAt(j).m_x, comp.m_pathComponentVertexComputed.ElementAt(j).m_y, comp.m_pathComponentVertexComputed.ElementAt(j + 1).m_x, comp.m_pathComponentVertexComputed.ElementAt(j + 1).m_y);
              }
              else if (j == 1)
              {
                Top.MakeSegment(comp.m_pathComponentVertexComputed.ElementAt(j).m_x, comp.m_pathComponentVertexComputed.ElementAt(j).m_y, comp.m_pathComponentVertexComputed.ElementAt(j + 1).m_x, comp.m_pathComponentVertexComputed.ElementAt(j + 1).m_y);
              }
              else if (j == 2)
              {
                Right.MakeSegment(comp.m_pathComponentVertexComputed.ElementAt(j).m_x, comp.m_pathComponentVertexComputed.ElementAt(j).m_y, comp.m_pathComponentVertexComputed.ElementAt(j + 1).m_x, comp.m_pathComponentVertexComputed.ElementAt(j + 1).m_y);
              }

            }
            Bottom.MakeSegment(comp.m_pathComponentVertexComputed.Last().m_x, comp.m_pathComponentVertexComputed.Last().m_y, comp.m_pathComponentVertexComputed.First().m_x, comp.m_pathComponentVertexComputed.First().m_y);
            Segment LeftSeg = new Segment();
            LeftSeg.MakeSegment(Left.x1, Left.y1, Left.x2, Left.y2);
            Segment RightSeg = new Segment();
            RightSeg.MakeSegment(Right.x1, Right.y1, Right.x2, Right.y2);
            Segment BottomSeg = new Segment();
            BottomSeg.MakeSegment(Bottom.x1, Bottom.y1, Bottom.x2, Bottom.y2);
            Segment TopSeg = new Segment();
            TopSeg.MakeSegment(Top.x1, Top.y1, Top.x2, Top.y2);


            // The dashed outline turns by the same angle as the main piece, but instead of
            // measuring its own lowest point it is shifted by the YDeltaFromZero found for the Mnt
            // or Trv component, so the dashes land where the main piece moved. This check uses the
            // element's type, not the component's.
            if (TornevioFacXMLInfoConst.SHOW_ORIGINAL_POSITION_OBL == 0)
            {
              if ((selectedMntTrv.m_type == (int)TornevioFacXMLEnums.MntOrTrv.Mnt &&
                MainPieceAngle != 90) ||
                (selectedMntTrv.m_type == (int)TornevioFacXMLEnums.MntOrTrv.Trv &&
                MainPieceAngle != 0))
              {
                if (selectedMntTrv.m_type == (int)TornevioFacXMLEnums.MntOrTrv.Mnt)
                {
                  LeftSeg.RotateOnPivot(90 - MainPieceAngle, 0, 0);
                  RightSeg.RotateOnPivot(90 - MainPieceAngle, 0, 0);
                  BottomSeg.RotateOnPivot(90 - MainPieceAngle, 0, 0);
                  TopSeg.RotateOnPivot(90 - MainPieceAngle, 0, 0);

                  LeftSeg.y1 = LeftSeg.y1 + YDeltaFromZero;
                  LeftSeg.y2 = LeftSeg.y2 + YDeltaFromZero;
                  LeftSeg.MakeSegment(LeftSeg.x1, LeftSeg.y1, LeftSeg.x2, LeftSeg.y2);
                  BottomSeg.y1 = BottomSeg.y1 + YDeltaFromZero;
                  BottomSeg.y2 = BottomSeg.y2 + YDeltaFromZero;
                  BottomSeg.MakeSegment(BottomSeg.x1, BottomSeg.y1, BottomSeg.x2, BottomSeg.y2);
                  TopSeg.y1 = TopSeg.y1 + YDeltaFromZero;
                  TopSeg.y2 = TopSeg.y2 + YDeltaFromZero;
                  TopSeg.MakeSegment(TopSeg.x1, TopSeg.y1, TopSeg.x2, TopSeg.y2);
                  RightSeg.y2 = RightSeg.y2 + YDeltaFromZero;
                  RightSeg.y1 = RightSeg.y1 + YDeltaFromZero;
                  RightSeg.MakeSegment(RightSeg.x1, RightSeg.y1, RightSeg.x2, RightSeg.y2);
                  YDeltFromZeroCartella = YDeltaFromZero;
                }
                else
                {
                  LeftSeg.RotateOnPivot(0 - MainPieceAngle, 0, 0);
                  RightSeg.RotateOnPivot(0 - MainPieceAngle, 0, 0);
                  BottomSeg.RotateOnPivot(0 - MainPieceAngle, 0, 0);
                  TopSeg.RotateOnPivot(0 - MainPieceAngle, 0, 0);

                  LeftSeg.y1 = LeftSeg.y1 + YDeltaFromZero;
                  LeftSeg.y2 = LeftSeg.y2 + YDeltaFromZero;
                  LeftSeg.MakeSegment(LeftSeg.x1, LeftSeg.y1, LeftSeg.x2, LeftSeg.y2);
                  BottomSeg.y1 = BottomSeg.y1 + YDeltaFromZero;
                  BottomSeg.y2 = BottomSeg.y2 + YDeltaFromZero;
                  BottomSeg.MakeSegment(BottomSeg.x1, BottomSeg.y1, BottomSeg.x2, BottomSeg.y2);
                  TopSeg.y1 = TopSeg.y1 + YDeltaFromZero;
                  TopSeg.y2 = TopSeg.y2 + YDeltaFromZero;
                  TopSeg.MakeSegment(TopSeg.x1, TopSeg.y1, TopSeg.x2, TopSeg.y2);
                  RightSeg.y2 = RightSeg.y2 + YDeltaFromZero;
                  RightSeg.y1 = RightSeg.y1 + YDeltaFromZero;
                  RightSeg.MakeSegment(RightSeg.x1, RightSeg.y1, RightSeg.x2, RightSeg.y2);
                  YDeltFromZeroCartella = YDeltaFromZero;
                }
                if (BottomSeg.y1 < 0 ||
                    BottomSeg.y2 < 0)
                {
                  if (BottomSeg.y1 < BottomSeg.y2)
                    YDeltFromZeroCartella = Math.Abs(BottomSeg.y1);
                  else if (BottomSeg.y2 < BottomSeg.y1)
                    YDeltFromZeroCartella = Math.Abs(BottomSeg.y2);
                }

                // YDeltFromZeroCartella ends as the lower y of the shifted bottom side; without
                // rotation it stays 0. The Mnt joint loop below adds it to its starting cut
                // heights.
                if (BottomSeg.y1 < BottomSeg.y2)
                  YDeltFromZeroCartella = BottomSeg.y1;
                else
                  YDeltFromZeroCartella = BottomSeg.y2;
              }

            }

            // Without joint lengths the MainSchema becomes one dashed area spanning its whole
            // outline, numbered 1 in its layer names.
            if (comp.m_componentJoint.Count() == 0)
            {
              //Cartella
              //Aggiungo layer al cad
              //L'indice aggiunto al nome del layer serve a indicare il numero del profilo
              //Per ora, essendo cartella c'è un unico componente
              string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_1";
              string layerLat = TornevioFacXMLInfoConst.LATERALVIEW + "_" + (layerMntIndex).ToString() + "_1";

              DistDrawData tmpData = new DistDrawData();
              tmpData.BottomLeft.x = BottomSeg.x2;
              tmpData.BottomLeft.y = BottomSeg.y2;
              tmpData.BottomRight.x = BottomSeg.x1;
              tmpData.BottomRight.y = BottomSeg.y1;
              tmpData.TopRight.x = TopSeg.x2;
              tmpData.TopRight.y = TopSeg.y2;
              tmpData.TopLeft.x = TopSeg.x1;
              tmpData.TopLeft.y = TopSeg.y1;
              tmpData.CompressedID = comp.m_Compressed_ID;
              tmpData.m_serie = comp.m_serie;
              tmpData.m_code = comp.m_code;
              // Dashed areas are stored as DistDrawData through AddDistDD together with their main
              // layer name.
              outMntTrvListDD.AddDistDD(tmpData, layerMain);

              // The main dashed area is given by the top side's start and the bottom side's start,
              // which in clockwise order are the top-left and bottom-right corners.
              if (m_MainViewEnabled)
              {
                //Crea trattini
                CreaEntitaTrattini(ref ToDrawEntityList, TopSeg.x1, TopSeg.y1, BottomSeg.x1, BottomSeg.y1, false, colorBasedOnCompletedComponent, layerMain, false, !isMntType, true, layerMain + "_MAIN");
              }

              if (m_LateralView)
              {
                if (isMntType)
                {
                  var YMinFromSegments = BottomSeg.y1 < BottomSeg.y2 ? BottomSeg.y1 : BottomSeg.y2;
                  var YMaxFromSegments = TopSeg.y1 > TopSeg.y2 ? TopSeg.y1 : TopSeg.y2;

                  // For a Mnt the lateral dashed band is comp.m_width wide, starts
                  // _VIEW_SPACE_DIST right of the origin and covers the area's y range.
                  CreaEntitaTrattini(ref ToDrawEntityList, MntTrvOrigin.x + _VIEW_SPACE_DIST, YMaxFromSegments, MntTrvOrigin.x + comp.m_width + _VIEW_SPACE_DIST, YMinFromSegments, false, colorBasedOnCompletedComponent, layerLat, false, !isMntType, true, layerLat + "_LAT_MNT");
                }
                else
                {
                  var XMinFromSegments = LeftSeg.x1 < LeftSeg.x2 ? LeftSeg.x1 : LeftSeg.x2;
                  var XMaxFromSegments = RightSeg.x1 > RightSeg.x2 ? RightSeg.x1 : RightSeg.x2;

                  CreaEntitaTrattini(ref ToDrawEntityList, XMinFromSegments, MntTrvOrigin.y + comp.m_width + _VIEW_SPACE_DIST, XMaxFromSegments, MntTrvOrigin.y + _VIEW_SPACE_DIST, false, colorBasedOnCompletedComponent, layerLat, false, !isMntType, true, layerLat + "_LAT_TRV");
                }
              }

              if (m_MainViewEnabled)
              {
                LDPOINT cotaVerticaleP1, cotaVerticaleP2;
                cotaVerticaleP1 = new LDPOINT(); cotaVerticaleP2 = new LDPOINT();
                Quote cotaTrasversaleDist;
                if (isMntType)
                {
                  GetQuotePointFromSegments(BottomSeg, TopSeg, true, ref cotaVerticaleP1, ref cotaVerticaleP2);
                  if (m_LateralView)
                  {
                    // Both quote points are moved onto one vertical line at the band's right edge,
                    // or at origin plus width without the lateral view, so the quote measures the
                    // height of the dashed area.
                    cotaVerticaleP1.x = MntTrvOrigin.x + comp.m_width + _VIEW_SPACE_DIST;
                    cotaVerticaleP2.x = MntTrvOrigin.x + comp.m_width + _VIEW_SPACE_DIST;
                  }
                  else
                  {
                    cotaVerticaleP1.x = MntTrvOrigin.x + comp.m_width;
                    cotaVerticaleP2.x = MntTrvOrigin.x + comp.m_width;
                  }

                  // The distance quote sits QUOTEDIST from the origin plus one text slot; with the
                  // lateral view it is placed from the dashed band instead, using
                  // QUOTEDIST_MULTIVIEWS.
                  double CotaDist = MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEDIST;

                  CotaDist += 1 * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));

                  if (m_LateralView)
                  {
                    CotaDist = MntTrvOrigin.x + _VIEW_SPACE_DIST + TornevioFacXMLInfoConst.QUOTEDIST_MULTIVIEWS;
                    CotaDist += 1 * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));

                  }

                  if (m_LateralView)
                  {
                    cotaTrasversaleDist = new Quote((int)DrawQuote.Vertical_Left_External,
                    cotaVerticaleP1, cotaVerticaleP2, CotaDist, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerLat, -1);
                  }
                  else
                  {
                    cotaTrasversaleDist = new Quote((int)DrawQuote.Vertical_Left_External,
                    cotaVerticaleP1, cotaVerticaleP2, CotaDist, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                  }

                  // Distance quotes are gated by their own constant, SHOW_QUOTE_DIST_COMP,
                  // independently of the profile quotes.
                  if (TornevioFacXMLInfoConst.SHOW_QUOTE_DIST_COMP == 1)
                  {
                    cotaTrasversaleDist.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                    arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor,
                                                    rotateText: 270);
                  }
                }
                else
                {
                  // A Trv measures between its left and right sides, then both points are moved
                  // onto one horizontal line at origin y plus width, plus _VIEW_SPACE_DIST with
                  // the lateral view.
                  GetQuotePointFromSegments(LeftSeg, RightSeg, false, ref cotaVerticaleP1, ref cotaVerticaleP2);
                  if (m_LateralView)
                  {
                    cotaVerticaleP1.y = MntTrvOrigin.y + comp.m_width + _VIEW_SPACE_DIST;
                    cotaVerticaleP2.y = MntTrvOrigin.y + comp.m_width + _VIEW_SPACE_DIST;
                  }
                  else
                  {
                    cotaVerticaleP1.y = MntTrvOrigin.y + comp.m_width;
                    cotaVerticaleP2.y = MntTrvOrigin.y + comp.m_width;
                  }

                  double CotaDist = MntTrvOrigin.y + TornevioFacXMLInfoConst.QUOTEDIST;

                  CotaDist += 1 * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));

                  if (m_LateralView)
                  {
                    CotaDist = MntTrvOrigin.y + _VIEW_SPACE_DIST + TornevioFacXMLInfoConst.QUOTEDIST_MULTIVIEWS;
                    CotaDist += 1 * (m_fontSize_quoteTextSize + 2 * getSpaceWidth(m_fontSize_quoteTextSize, 1));
                    cotaTrasversaleDist = new Quote((int)DrawQuote.Horizontal_Bottom_External,
                    cotaVerticaleP1, cotaVerticaleP2, CotaDist, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerLat, -1);
                  }
                  else
                  {
                    cotaTrasversaleDist = new Quote((int)DrawQuote.Horizontal_Bottom_External,
                    cotaVerticaleP1, cotaVerticaleP2, CotaDist, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                  }

                  if (TornevioFacXMLInfoConst.SHOW_QUOTE_DIST_COMP == 1)
                  {
                    cotaTrasversaleDist.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                    arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor);
                  }
                }


              }

            }
            else
            {
              //In comp.m_componentJoint ci sono le misure dei componenti, in comp.m_componentJointSize ci sono i giunti
              if (isMntType)
              {
                // skipJoint marks that a zero-length entry has already added its gap, so the pass
                // after it must not add another gap.
                bool skipJoint = false;

                // Cut heights start at the reference edge's y values plus the MainSchema's
                // vertical offset.
                var yL1Initial = YMINFrom + YDeltFromZeroCartella;
                var yL2Initial = YMAXFrom + YDeltFromZeroCartella;

                var yL1 = yL1Initial;
                var yL2 = yL2Initial;
                // Zero-length entries merge into the gap between pieces. Example without
                // m_componentJointComingFromMntTrv, a correction difference of 0, start 0, lengths
                // 800, 0, 1200 and gaps 10, 20, 10: pass 0 cuts at 800; pass 1 sees length 0, adds
                // its gap of 20 to reach 820, sets skipJoint and draws nothing; pass 2 clears
                // skipJoint, adds no gap, moves the bottom to 820 and cuts at 2020.
                for (int i = 0; i < comp.m_componentJoint.Count(); i++)
                {
                  //sottrazione spessore finestratura dal giunto sulla Y
                  if (yL1 != yL1Initial)
                  {
                    if (skipJoint)
                    {
                      skipJoint = false;
                    }
                    else
                    {
                      // GESTIONE GIUNTO 0 MM PER CONTINUO
                      if (comp.m_componentJoint[i] == 0)
                      {
                        skipJoint = true;
                        yL1 += comp.m_componentJointSize[i];
                        yL2 += comp.m_componentJointSize[i];
                        continue;
                      }


                      // When the joints do not come from the Mnt or Trv profile, the gap is added
                      // before the bottom moves; when they do, the bottom moves first and the gap
                      // is added afterwards, at the end of this block.
                      if (!comp.m_componentJointComingFromMntTrv)
                      {
                        yL1 += comp.m_componentJointSize[i];
                        yL2 += comp.m_componentJointSize[i];
                      }
                    }

                    var LLPoints = new double[] { LeftSeg.x1, LeftSeg.x2, RightSeg.x1, RightSeg.x2 };
                    var LowestLL = Lowest(LLPoints);
                    var HighestLL = Highest(LLPoints);

                    Segment splitterLocale = new Segment();
                    splitterLocale.MakeSegment(LowestLL - 1, yL1, HighestLL + 1, yL2);

                    double LeftFirstXIntersectPoint, LeftFirstYIntersectPoint, RightFirstXIntersectPoint, RightFirstYIntersectPoint;
                    LeftFirstXIntersectPoint = 0; LeftFirstYIntersectPoint = 0; RightFirstXIntersectPoint = 0; RightFirstYIntersectPoint = 0;
                    // The local cut asks CalcIntersection for Calc_Offsetted_Intersection_Points,
                    // while the outer cut below uses the default mode.
                    var firstLeft = LeftSeg.CalcIntersection(LeftSeg, splitterLocale, ref LeftFirstXIntersectPoint, ref LeftFirstYIntersectPoint, SegmentIntersectType.Calc_Offsetted_Intersection_Points);
                    var firstRight = RightSeg.CalcIntersection(RightSeg, splitterLocale, ref RightFirstXIntersectPoint, ref RightFirstYIntersectPoint, SegmentIntersectType.Calc_Offsetted_Intersection_Points);
                    if (firstLeft && firstRight)
                    {
                      BottomSeg.MakeSegment(RightFirstXIntersectPoint, RightFirstYIntersectPoint, LeftFirstXIntersectPoint, LeftFirstYIntersectPoint);
                    }

                    if (comp.m_componentJointComingFromMntTrv)
                    {
                      yL1 += comp.m_componentJointSize[i];
                      yL2 += comp.m_componentJointSize[i];
                    }
                  }
                  else
                  {
                    // On the first pass, joints that come from the Mnt or Trv profile drop the
                    // MainSchema offset again and start half a gap in; with a first gap of 20 and
                    // a length of 800, the first cut lands 810 above the reference y.
                    if (comp.m_componentJointComingFromMntTrv)
                    {
                      yL1 -= YDeltFromZeroCartella;
                      yL2 -= YDeltFromZeroCartella;
                      yL1 += (comp.m_componentJointSize[i] / 2);
                      yL2 += (comp.m_componentJointSize[i] / 2);
                    }
                    else
                    {
                      // GESTIONE GIUNTO 0 MM PER CONTINUO
                      if (comp.m_componentJoint[i] == 0)
                      {
                        skipJoint = true;
                        yL1 += comp.m_componentJointSize[i];
                        yL2 += comp.m_componentJointSize[i];
                        continue;
                      }

                      // Otherwise the start moves by this component's XMINCorrection minus the
                      // profile's XDelta; with 15 here and 5 there the first cut rises by 10 on
                      // top of the piece length.
                      yL1 += comp.m_XMINCorrection - XDelta;
                      yL2 += comp.m_XMINCorrection - XDelta;
                    }
                  }

                  yL1 += comp.m_componentJoint[i];
                  yL2 += comp.m_componentJoint[i];
                  //Segment's offsetting (creo una retta + grande, senza considerare la direzione del segmento)

                  var LLPoints2 = new double[] { LeftSeg.x1, LeftSeg.x2, RightSeg.x1, RightSeg.x2 };
                  var LowestLL2 = Lowest(LLPoints2);
                  var HighestLL2 = Highest(LLPoints2);

                  Segment splitterGlobal = new Segment();
                  splitterGlobal.MakeSegment(LowestLL2 - 1, yL1, HighestLL2 + 1, yL2);

                  //calcolo intersezione retta del giunto con blocco
                  double LeftOuterXIntersectPoint, LeftOuterYIntersectPoint, RightOuterXIntersectPoint, RightOuterYIntersectPoint;
                  LeftOuterXIntersectPoint = 0; LeftOuterYIntersectPoint = 0; RightOuterXIntersectPoint = 0; RightOuterYIntersectPoint = 0;
                  var outerLeft = LeftSeg.CalcIntersection(LeftSeg, splitterGlobal, ref LeftOuterXIntersectPoint, ref LeftOuterYIntersectPoint);
                  var outerRight = RightSeg.CalcIntersection(RightSeg, splitterGlobal, ref RightOuterXIntersectPoint, ref RightOuterYIntersectPoint);
                  if (outerLeft && outerRight)
                  {
                    // The piece number for the layer names comes from the same helper as the Mnt
                    // pieces, called with the MainSchema type.
                    int componentIde = GetMNTPieceNumFromSegments(BottomSeg, splitterGlobal, (int)TornevioFacXMLEnums.ProfileType.MainSchema, selectedMntTrv, MntTrvOrigin);
                    string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                    string layerLat = TornevioFacXMLInfoConst.LATERALVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();

                    DistDrawData tmpData = new DistDrawData();
                    tmpData.BottomLeft.x = BottomSeg.x2;
                    tmpData.BottomLeft.y = BottomSeg.y2;
                    tmpData.BottomRight.x = BottomSeg.x1;
                    tmpData.BottomRight.y = BottomSeg.y1;
                    tmpData.TopRight.x = RightOuterXIntersectPoint;
                    tmpData.TopRight.y = RightOuterYIntersectPoint;
                    tmpData.TopLeft.x = LeftOuterXIntersectPoint;
                    tmpData.TopLeft.y = LeftOuterYIntersectPoint;
                    tmpData.m_serie = comp.m_serie;
                    tmpData.m_code = comp.m_code;
                    outMntTrvListDD.AddDistDD(tmpData, layerMain);
                    if (m_MainViewEnabled)
                    {
                      // The main dashed area spans from the left crossing's x to the bottom's
                      // right end, and from the lower crossing y to the higher bottom y.
                      var YMaxFromSegments = BottomSeg.y1 > BottomSeg.y2 ? BottomSeg.y1 : BottomSeg.y2;
                      var YMinFromSegments = LeftOuterYIntersectPoint < RightOuterYIntersectPoint ? LeftOuterYIntersectPoint : RightOuterYIntersectPoint;

                      CreaEntitaTrattini(ref ToDrawEntityList, LeftOuterXIntersectPoint, YMinFromSegments, BottomSeg.x1, YMaxFromSegments, false, colorBasedOnCompletedComponent, layerMain, false, !isMntType, true, layerMain + "_MAIN");
                    }


                    //QUOTEDIST

                    LDPOINT cotaTrasversaleP1, cotaTrasversaleP2;
                    cotaTrasversaleP1 = new LDPOINT(); cotaTrasversaleP2 = new LDPOINT();
                    Segment cotaVerticaleSegment = new Segment();
                    cotaVerticaleSegment.MakeSegment(LeftOuterXIntersectPoint, LeftOuterYIntersectPoint, RightOuterXIntersectPoint, RightOuterYIntersectPoint);
                    GetQuotePointFromSegments(BottomSeg, cotaVerticaleSegment, true, ref cotaTrasversaleP1, ref cotaTrasversaleP2);


                    if (m_LateralView)
                    {
                      var YMinFromSegments = BottomSeg.y1 < BottomSeg.y2 ? BottomSeg.y1 : BottomSeg.y2;
                      var YMaxFromSegments = LeftOuterYIntersectPoint > RightOuterYIntersectPoint ? LeftOuterYIntersectPoint : RightOuterYIntersectPoint;

                      // The lateral dashed band is comp.m_width wide, starts _VIEW_SPACE_DIST
                      // right of the origin, and covers the piece from its lower bottom y to its
                      // higher crossing.
                      CreaEntitaTrattini(ref ToDrawEntityList, MntTrvOrigin.x + _VIEW_SPACE_DIST, YMaxFromSegments, MntTrvOrigin.x + comp.m_width + _VIEW_SPACE_DIST, YMinFromSegments, false, colorBasedOnCompletedComponent, layerLat, false, !isMntType, true, layerLat + "_LAT");


                      //QUOTEDIST Lato
                      cotaTrasversaleP2.x = MntTrvOrigin.x + comp.m_width + _VIEW_SPACE_DIST;
                      // Both quote points are put on the band's right edge so the lateral quote
                      // measures only this piece's height.
                      cotaTrasversaleP1.x = cotaTrasversaleP2.x;

                      Quote viewLateraleCotaDist;
                      viewLateraleCotaDist = new Quote((int)DrawQuote.Vertical_Left_External,
                      cotaTrasversaleP1, cotaTrasversaleP2, MntTrvOrigin.x + _VIEW_SPACE_DIST + TornevioFacXMLInfoConst.QUOTEDIST_MULTIVIEWS, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerLat, -1);

                      if (TornevioFacXMLInfoConst.SHOW_QUOTE_DIST_COMP == 1)
                      {
                        viewLateraleCotaDist.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                      arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor,
                                                      rotateText: 270);
                      }

                    }
                    else
                    {
                      // Without the lateral view the distance quote goes on the main layer at
                      // QUOTEDIST from the origin, and only when the main view is enabled.
                      if ((m_MainViewEnabled && TornevioFacXMLInfoConst.SHOW_QUOTE_DIST_COMP == 1))
                      {
                        Quote viewVerticaleCotaDist;

                        viewVerticaleCotaDist = new Quote((int)DrawQuote.Vertical_Left_External,
                        cotaTrasversaleP1, cotaTrasversaleP2, MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEDIST, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                        viewVerticaleCotaDist.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                        arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor,
                                                        rotateText: 270);
                      }
                    }
                    // The cut becomes the next piece's bottom; the next pass rebuilds it right to
                    // left through the offsetted local cut.
                    BottomSeg.MakeSegment(LeftOuterXIntersectPoint, LeftOuterYIntersectPoint, RightOuterXIntersectPoint, RightOuterYIntersectPoint);
                  }
                  else
                  {
                    // When the cut misses the sides, this piece closes at the MainSchema's own top
                    // side.
                    int componentIde = GetMNTPieceNumFromSegments(BottomSeg, TopSeg, (int)TornevioFacXMLEnums.ProfileType.MainSchema, selectedMntTrv, MntTrvOrigin);
                    string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                    string layerLat = TornevioFacXMLInfoConst.LATERALVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();

                    DistDrawData tmpData = new DistDrawData();
                    tmpData.BottomLeft.x = BottomSeg.x2;
                    tmpData.BottomLeft.y = BottomSeg.y2;
                    tmpData.BottomRight.x = BottomSeg.x1;
                    tmpData.BottomRight.y = BottomSeg.y1;
                    tmpData.TopRight.x = TopSeg.x2;
                    tmpData.TopRight.y = TopSeg.y2;
                    tmpData.TopLeft.x = TopSeg.x1;
                    tmpData.TopLeft.y = TopSeg.y1;
                    tmpData.m_serie = comp.m_serie;
                    tmpData.m_code = comp.m_code;
                    outMntTrvListDD.AddDistDD(tmpData, layerMain);
                    if (m_MainViewEnabled)
                    {
                      var YMaxFromSegments = BottomSeg.y1 > BottomSeg.y2 ? BottomSeg.y1 : BottomSeg.y2;
                      var YMinFromSegments = TopSeg.y1 < TopSeg.y2 ? TopSeg.y1 : TopSeg.y2;

                      CreaEntitaTrattini(ref ToDrawEntityList, TopSeg.x1, YMinFromSegments, BottomSeg.x1, YMaxFromSegments, false, colorBasedOnCompletedComponent, layerMain, false, !isMntType, true, layerMain + "_MAIN");
                    }

                    LDPOINT cotaTrasversaleP1, cotaTrasversaleP2;
                    cotaTrasversaleP1 = new LDPOINT(); cotaTrasversaleP2 = new LDPOINT();
                    GetQuotePointFromSegments(BottomSeg, TopSeg, true, ref cotaTrasversaleP1, ref cotaTrasversaleP2);

                    if (m_LateralView)
                    {
                      var YMinFromSegments = BottomSeg.y1 < BottomSeg.y2 ? BottomSeg.y1 : BottomSeg.y2;
                      var YMaxFromSegments = TopSeg.y1 > TopSeg.y2 ? TopSeg.y1 : TopSeg.y2;

                      CreaEntitaTrattini(ref ToDrawEntityList, MntTrvOrigin.x + _VIEW_SPACE_DIST, YMaxFromSegments, MntTrvOrigin.x + comp.m_width + _VIEW_SPACE_DIST, YMinFromSegments, false, colorBasedOnCompletedComponent, layerLat, false, !isMntType, true, layerLat + "_LAT");

                      //QUOTEDIST Lato
                      cotaTrasversaleP2.x = MntTrvOrigin.x + comp.m_width + _VIEW_SPACE_DIST;
                      cotaTrasversaleP1.x = cotaTrasversaleP2.x;

                      Quote viewLateraleCotaDist;
                      viewLateraleCotaDist = new Quote((int)DrawQuote.Vertical_Left_External,
                      cotaTrasversaleP1, cotaTrasversaleP2, MntTrvOrigin.x + _VIEW_SPACE_DIST + TornevioFacXMLInfoConst.QUOTEDIST_MULTIVIEWS, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerLat, -1);

                      if (TornevioFacXMLInfoConst.SHOW_QUOTE_DIST_COMP == 1)
                      {
                        viewLateraleCotaDist.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                      arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor,
                                                      rotateText: 270);
                      }
                    }
                    else
                    {
                      if ((m_MainViewEnabled && TornevioFacXMLInfoConst.SHOW_QUOTE_DIST_COMP == 1))
                      {
                        Quote viewVerticaleCotaDist;

                        viewVerticaleCotaDist = new Quote((int)DrawQuote.Vertical_Left_External,
                        cotaTrasversaleP1, cotaTrasversaleP2, MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEDIST, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                        viewVerticaleCotaDist.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                        arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor,
                                                        rotateText: 270);
                      }
                    }
                    BottomSeg.MakeSegment(LeftOuterXIntersectPoint, LeftOuterYIntersectPoint, RightOuterXIntersectPoint, RightOuterYIntersectPoint);
                  }


                }
              }
              else
              {
                //Calcolo giunti (TRV)
                //segmenti nella direzione da LEFT a RIGHT

                var xL1 = XMINFrom;
                // Trv MainSchema pieces are cut left to right like the Trv profile: x values start
                // at the reference edge, each later pass adds the gap and then the piece length,
                // and cuts run from YMIN to YMAX.
                var xL2 = XMAXFrom;

                for (int i = 0; i < comp.m_componentJoint.Count(); i++)
                {
                  //sottrazione spessore finestratura dal giunto sulla X
                  if (xL1 != XMINFrom)
                  {
                    xL1 += comp.m_componentJointSize[i];
                    xL2 += comp.m_componentJointSize[i];

                    Segment splitterLocale = new Segment();
                    splitterLocale.MakeSegment(xL1, YMIN - 1, xL2, YMAX + 1);

                    double BottomFirstXIntersectPoint, BottomFirstYIntersectPoint, TopFirstXIntersectPoint, TopFirstYIntersectPoint;
                    BottomFirstXIntersectPoint = 0; BottomFirstYIntersectPoint = 0; TopFirstXIntersectPoint = 0; TopFirstYIntersectPoint = 0;
                    var firstTop = TopSeg.CalcIntersection(TopSeg, splitterLocale, ref TopFirstXIntersectPoint, ref TopFirstYIntersectPoint);
                    var firstBottom = BottomSeg.CalcIntersection(BottomSeg, splitterLocale, ref BottomFirstXIntersectPoint, ref BottomFirstYIntersectPoint);
                    if (firstTop && firstBottom)
                    {
                      LeftSeg.MakeSegment(BottomFirstXIntersectPoint, BottomFirstYIntersectPoint, TopFirstXIntersectPoint, TopFirstYIntersectPoint);
                    }

                  }
                  xL1 += comp.m_componentJoint[i];
                  xL2 += comp.m_componentJoint[i];

                  Segment splitterGlobal = new Segment();
                  splitterGlobal.MakeSegment(xL1, YMIN, xL2, YMAX);
                  //calcolo intersezione retta del giunto con blocco
                  double TopOuterXIntersectPoint, TopOuterYIntersectPoint, BottomOuterXIntersectPoint, BottomOuterYIntersectPoint;
                  TopOuterXIntersectPoint = 0; TopOuterYIntersectPoint = 0; BottomOuterXIntersectPoint = 0; BottomOuterYIntersectPoint = 0;
                  var outerTop = TopSeg.CalcIntersection(TopSeg, splitterGlobal, ref TopOuterXIntersectPoint, ref TopOuterYIntersectPoint);
                  var outerBottom = BottomSeg.CalcIntersection(BottomSeg, splitterGlobal, ref BottomOuterXIntersectPoint, ref BottomOuterYIntersectPoint);
                  if (outerTop && outerBottom)
                  {
                    // Here the piece number comes from the right side and the cut, with the
                    // MainSchema type.
                    int componentIde = GetTRVPieceNumFromSegments(RightSeg, splitterGlobal, (int)TornevioFacXMLEnums.ProfileType.MainSchema, selectedMntTrv, MntTrvOrigin);
                    string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();
                    string layerLat = TornevioFacXMLInfoConst.LATERALVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();

                    DistDrawData tmpData = new DistDrawData();
                    tmpData.BottomLeft.x = LeftSeg.x1;
                    tmpData.BottomLeft.y = LeftSeg.y1;
                    tmpData.BottomRight.x = BottomOuterXIntersectPoint;
                    tmpData.BottomRight.y = BottomOuterYIntersectPoint;
                    tmpData.TopRight.x = TopOuterXIntersectPoint;
                    tmpData.TopRight.y = TopOuterYIntersectPoint;
                    tmpData.TopLeft.x = LeftSeg.x2;
                    tmpData.TopLeft.y = LeftSeg.y2;
                    tmpData.m_serie = comp.m_serie;
                    tmpData.m_code = comp.m_code;
                    outMntTrvListDD.AddDistDD(tmpData, layerMain);
                    if (m_MainViewEnabled)
                    {
                      // The main dashed area spans from the larger x of the left side to the
                      // smaller x of the two crossings, and from the left side's top down to the
                      // bottom crossing.
                      var XMAXSegments = LeftSeg.x1 > LeftSeg.x2 ? LeftSeg.x1 : LeftSeg.x2;
                      var XMinOuterSegments = TopOuterXIntersectPoint < BottomOuterXIntersectPoint ? TopOuterXIntersectPoint : BottomOuterXIntersectPoint;

                      CreaEntitaTrattini(ref ToDrawEntityList, XMAXSegments, LeftSeg.y2, XMinOuterSegments, BottomOuterYIntersectPoint, false, colorBasedOnCompletedComponent, layerMain, false, !isMntType, true, layerMain + "_MAIN");
                    }

                    LDPOINT cotaVerticaleP1, cotaVerticaleP2;
                    cotaVerticaleP1 = new LDPOINT(); cotaVerticaleP2 = new LDPOINT();
                    Segment cotaVerticaleSegment = new Segment();
                    cotaVerticaleSegment.MakeSegment(TopOuterXIntersectPoint, TopOuterYIntersectPoint, BottomOuterXIntersectPoint, BottomOuterYIntersectPoint);
                    GetQuotePointFromSegments(LeftSeg, cotaVerticaleSegment, false, ref cotaVerticaleP1, ref cotaVerticaleP2);

                    if (m_LateralView)
                    {
                      var XMinFromSegments = LeftSeg.x1 < LeftSeg.x2 ? LeftSeg.x1 : LeftSeg.x2;
                      var XMaxFromSegments = TopOuterXIntersectPoint > BottomOuterXIntersectPoint ? TopOuterXIntersectPoint : BottomOuterXIntersectPoint;

                      // The lateral band sits _VIEW_SPACE_DIST above the origin, comp.m_width
                      // high, over the piece's x range from the left side to the farther crossing.
                      CreaEntitaTrattini(ref ToDrawEntityList, XMinFromSegments, MntTrvOrigin.y + comp.m_width + _VIEW_SPACE_DIST, XMaxFromSegments, MntTrvOrigin.y + _VIEW_SPACE_DIST, false, colorBasedOnCompletedComponent, layerLat, false, !isMntType, true, layerMain + "_LAT");


                      //QUOTEDIST Lato
                      cotaVerticaleP2.y = MntTrvOrigin.y + _VIEW_SPACE_DIST;
                      // Both quote points are put at the band's lower y, so the lateral quote
                      // measures only the piece's width.
                      cotaVerticaleP1.y = cotaVerticaleP2.y;

                      Quote viewLateraleCotaDist;
                      viewLateraleCotaDist = new Quote((int)DrawQuote.Horizontal_Bottom_External,
                      cotaVerticaleP1, cotaVerticaleP2, MntTrvOrigin.y + _VIEW_SPACE_DIST + TornevioFacXMLInfoConst.QUOTEDIST_MULTIVIEWS, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerLat, -1);
                      if (TornevioFacXMLInfoConst.SHOW_QUOTE_DIST_COMP == 1)
                      {
                        viewLateraleCotaDist.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                      arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor);
                      }

                    }
                    else
                    {
                      if (m_MainViewEnabled)
                      {
                        Quote viewPrincipaleCotaDist;

                        viewPrincipaleCotaDist = new Quote((int)DrawQuote.Horizontal_Bottom_External,
                        cotaVerticaleP1, cotaVerticaleP2, MntTrvOrigin.y + TornevioFacXMLInfoConst.QUOTEDIST, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                        if (TornevioFacXMLInfoConst.SHOW_QUOTE_DIST_COMP == 1)
                        {
                          viewPrincipaleCotaDist.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                          arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor);
                        }
                      }

                    }
                    LeftSeg.MakeSegment(TopOuterXIntersectPoint, TopOuterYIntersectPoint, BottomOuterXIntersectPoint, BottomOuterYIntersectPoint);
                  }
                  else
                  {
                    // When the cut misses top and bottom, the area runs from the left side to the
                    // right side and is stored with the MainSchema's own outline corners.
                    int componentIde = GetTRVPieceNumFromSegments(RightSeg, LeftSeg, (int)TornevioFacXMLEnums.ProfileType.MainSchema, selectedMntTrv, MntTrvOrigin);
                    string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + (layerMntIndex).ToString() + "_" + (componentIde).ToString();

                    DistDrawData tmpData = new DistDrawData();
                    tmpData.BottomLeft.x = BottomSeg.x2;
                    tmpData.BottomLeft.y = BottomSeg.y2;
                    tmpData.BottomRight.x = BottomSeg.x1;
                    tmpData.BottomRight.y = BottomSeg.y1;
                    tmpData.TopRight.x = TopSeg.x2;
                    tmpData.TopRight.y = TopSeg.y2;
                    tmpData.TopLeft.x = TopSeg.x1;
                    tmpData.TopLeft.y = TopSeg.y1;
                    tmpData.m_serie = comp.m_serie;
                    tmpData.m_code = comp.m_code;
                    outMntTrvListDD.AddDistDD(tmpData, layerMain);
                    if (m_MainViewEnabled)
                    {
                      var XMinFromSegments = LeftSeg.x1 < LeftSeg.x2 ? LeftSeg.x1 : LeftSeg.x2;
                      var XMaxFromSegments = RightSeg.x1 > RightSeg.x2 ? RightSeg.x1 : RightSeg.x2;

                      CreaEntitaTrattini(ref ToDrawEntityList, XMinFromSegments, TopSeg.y1, XMaxFromSegments, BottomSeg.y1, false, colorBasedOnCompletedComponent, layerMain, false, !isMntType, true, layerMain + "_MAIN");
                    }

                    LDPOINT cotaVerticaleP1, cotaVerticaleP2;
                    cotaVerticaleP1 = new LDPOINT(); cotaVerticaleP2 = new LDPOINT();
                    if (m_MainViewEnabled)
                    {
                      GetQuotePointFromSegments(LeftSeg, RightSeg, false, ref cotaVerticaleP1, ref cotaVerticaleP2);
                      Quote viewPrincipaleCotaDist = new Quote((int)DrawQuote.Horizontal_Bottom_External,
                      cotaVerticaleP1, cotaVerticaleP2, MntTrvOrigin.y + TornevioFacXMLInfoConst.QUOTEDIST, null, (int)DimBlockType.DIMBLOCK_QUOTE, layerMain, -1);
                      if (TornevioFacXMLInfoConst.SHOW_QUOTE_DIST_COMP == 1)
                      {
                        viewPrincipaleCotaDist.CreateQuote(ToDrawEntityList: ToDrawEntityList, createFinalLine: true, createArrow: false,
                                                        arrowSize: TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, textHeight: m_fontSize_quoteTextSize * scaleFactor);
                      }
                    }
                  }
                }
                //fine giunto

              }
            }


          }
          #endregion

        }
      }

      //Gestione tipi campate/cartella
      List<Tuple<double, double>> jointsLimits = new List<Tuple<double, double>>();
      // Turns the records added for this element into cumulative position ranges along the
      // element. The first ends at its length plus half its gap; each later one begins where the
      // previous ended and adds its length plus its full gap. For lengths 1000 and 1500 with gap
      // 10, the ranges end at 1005 and 2515, and the first begins at MINVALUE.
      var jointBegin = TornevioFacXMLInfoConst.MINVALUE;
      var jointEnd = TornevioFacXMLInfoConst.MINVALUE;
      for (int i = idxPressCartStart; i < outMntTrvListDD.Count; i++)
      {
        if (i == idxPressCartStart)
        {
          jointEnd = outMntTrvListDD[i].MaxLength + outMntTrvListDD[i].JointSize / 2;
        }
        else if (i == idxPressCartStart + outMntTrvListDD.Count - 1)
        {
          jointBegin = jointEnd;
          jointEnd = jointBegin + outMntTrvListDD[i].MaxLength + outMntTrvListDD[i].JointSize / 2;
        }
        else
        {
          jointBegin = jointEnd;
          jointEnd = jointBegin + outMntTrvListDD[i].MaxLength + outMntTrvListDD[i].JointSize;
        }
        Tuple<double, double> tupla = new Tuple<double, double>(jointBegin, jointEnd);
        jointsLimits.Add(tupla);
      }

      List<Tuple<double, double, PressDrawData>> pressLimits = new List<Tuple<double, double, PressDrawData>>();
      double handleBegin = TornevioFacXMLInfoConst.MINVALUE;
      double handleEnd = TornevioFacXMLInfoConst.MINVALUE;
      // The Cartella lengths in tmpPressList are laid out the same way, giving each PressDrawData
      // the range along the element that it covers.
      for (int i = 0; i < tmpPressList.Count; i++)
      {
        if (i == 0)
        {
          handleEnd = tmpPressList[i].MaxLength + tmpPressList[i].JointSize / 2;
        }
        else if (i == outMntTrvListDD.Count - 1)
        {
          handleBegin = handleEnd;
          handleEnd = handleBegin + tmpPressList[i].MaxLength + tmpPressList[i].JointSize / 2;
        }
        else
        {
          handleBegin = handleEnd;
          handleEnd = handleBegin + tmpPressList[i].MaxLength + tmpPressList[i].JointSize;
        }
        Tuple<double, double, PressDrawData> tupla = new Tuple<double, double, PressDrawData>(handleBegin, handleEnd, tmpPressList[i]);
        pressLimits.Add(tupla);
      }

      List<Tuple<double, double, CartDrawData>> cartilageLimits = new List<Tuple<double, double, CartDrawData>>();
      double cartilageBegin = TornevioFacXMLInfoConst.MINVALUE;
      double cartilageEnd = TornevioFacXMLInfoConst.MINVALUE;
      // The Campata lengths in tmpCartList get ranges the same way, each carrying its
      // CartDrawData.
      for (int i = 0; i < tmpCartList.Count; i++)
      {
        if (i == 0)
        {
          cartilageEnd = tmpCartList[i].MaxLength + tmpCartList[i].JointSize / 2;
        }
        else if (i == outMntTrvListDD.Count - 1)
        {
          cartilageBegin = cartilageEnd;
          cartilageEnd = cartilageBegin + tmpCartList[i].MaxLength + tmpCartList[i].JointSize / 2;
        }
        else
        {
          cartilageBegin = cartilageEnd;
          cartilageEnd = cartilageBegin + tmpCartList[i].MaxLength + tmpCartList[i].JointSize;
        }
        Tuple<double, double, CartDrawData> tupla = new Tuple<double, double, CartDrawData>(cartilageBegin, cartilageEnd, tmpCartList[i]);
        cartilageLimits.Add(tupla);
      }


      //Assegno handle ad ogni giunto
      for (int i = 0; i < jointsLimits.Count; i++)
      {
        var tupla = jointsLimits[i];
        // For each record the search runs from the last range to the first and takes the first one
        // whose begin lies below the record's end and whose end does not pass it, which is the
        // furthest range that finishes within the record. With Campata ranges ending at 1205 and
        // 2500, a record ending at 1005 gets none and one ending at 2515 gets the second.
        for (int j = cartilageLimits.Count - 1; j >= 0; j--)
        {
          var cartilageTup = cartilageLimits[j];
          if (MathUtility.LT(cartilageTup.Item1, tupla.Item2) && MathUtility.LE(cartilageTup.Item2, tupla.Item2))
          {
            // idxPressCartStart + i maps the range list back to the record it was built from.
            outMntTrvListDD[idxPressCartStart + i].Cart = cartilageTup.Item3;
            break;
          }
        }

        for (int j = pressLimits.Count - 1; j >= 0; j--)
        {
          var pressTup = pressLimits[j];
          if (MathUtility.LT(pressTup.Item1, tupla.Item2) && MathUtility.LE(pressTup.Item2, tupla.Item2))
          {
            outMntTrvListDD[idxPressCartStart + i].Press = pressTup.Item3;
            break;
          }
        }
      }

      // If the last record still has no Cart after matching, it takes the last Campata's data, for
      // instance when the last range ends beyond that record's end.
      if (cartilageLimits.Count > 0 &&
          outMntTrvListDD.Last().Cart == null)
      {
        outMntTrvListDD.Last().Cart = cartilageLimits.Last().Item3;
      }

      // The same fallback gives the last record the last Cartella's PressDrawData when no range
      // matched it.
      if (pressLimits.Count > 0 &&
          outMntTrvListDD.Last().Press == null)
      {
        outMntTrvListDD.Last().Press = pressLimits.Last().Item3;
      }
    }
  }
}
