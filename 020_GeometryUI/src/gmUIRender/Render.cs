/*
 * Turns geometry entities into WPF shapes and places them in a visualizer. Each Draw method builds
 * a Line, Polygon or Path from the entity's points and maps its style to brushes and dashes. It
 * then lowers the shared viewport offset to the entity's bounding-box minimum, translates the
 * shape by the negated offset, and links the entity to a wrapper that can move the shape again
 * later. UpdateEntities re-applies the current offset to the document's current layer when the
 * viewport reports a change. GeometryVisualizer creates one of these with a fresh document, then
 * adds entities to that document's current layer.
 */
using System.Windows .Shapes ;

namespace Geometry.UI.gmUIRender
{
    public partial class Render
        :gmRender.gIRender
    {

        /// <summary>
        /// This is the document whose current layer UpdateEntities walks and Clear empties. It is
        /// also handed to the visualizer, so GridEX can read its bounding box while measuring.
        /// </summary>
        private Geometry.gmDocument.gIDocument m_document;
        private Geometry.UI.gmUI.IGeometryVisualizer m_visualizer;


        /// <summary>
        /// Leaves both fields null, so every Draw method, UpdateViewport, UpdateEntities and Clear
        /// need the two-argument constructor.
        /// </summary>
        public Render()
        {
        }

        /// <summary>
        /// Render Constructor passing data for rendering istance.
        /// </summary>
        /// <param name="document">gIrender Document</param>
        /// <param name="visualizer"> The current Geometry visualizer </param>
        public Render(Geometry.gmDocument.gIDocument document,Geometry.UI.gmUI.IGeometryVisualizer visualizer) 
        {
            m_document = document;
            m_visualizer = visualizer;
            // Setting Document before any drawing lets GridEX.MeasureOverride find this document
            // through the visualizer and offset the shapes by its bounding box.
            m_visualizer.Document = m_document;

            //listener for update events
            m_document.OnEntityOperation += new gmDocument.gDocument.EntityOperationEventHandler(Document_OnEntityOperation);
        }

        #region gIrender
        /// <summary>
        /// Builds a WPF Line between the entity's start and end points with its dash pattern, color
        /// and thickness; a line never gets a Fill.
        /// </summary>
        public void DrawLine(Geometry.gmEntities.gmEntity.gmLine.gALineBase line)
        {
            System.Windows.Shapes.Line line_View = new System.Windows.Shapes.Line();
            line_View.X1 = line.StartPoint.X;
            line_View.Y1 = line.StartPoint.Y;
            line_View.X2 = line.EndPoint.X;
            line_View.Y2 = line.EndPoint.Y;

            // A stroke style outside the four listed in getDashArrayFrom_gStrokeStyle falls back
            // to the SOLID dash array.
            line_View.StrokeDashArray = new System.Windows.Media.DoubleCollection(getDashArrayFrom_gStrokeStyle(line.EntityStyle.StrokeStyle));
            System.Windows.Media.SolidColorBrush mySolidColorBrush = new System.Windows.Media.SolidColorBrush();
            mySolidColorBrush.Color = getColorFrom_gColor(line.EntityStyle.StrokeColor);
            line_View.StrokeThickness = line.EntityStyle.StrokeThickness;
            line_View.Stroke = mySolidColorBrush;

            //Transformation managment
            UpdateViewport(line.BoundingBox);

            // The viewport is updated first, so this shift already includes the line's own
            // bounding box. Translating by the negated offsets moves the smallest recorded X and Y
            // to zero. Example: offsets (-5, -2) shift the line by (5, 2). Shapes drawn earlier
            // keep their older shift until UpdateEntities runs.
            line_View.RenderTransform = new System.Windows.Media.TranslateTransform(-1.0 * m_visualizer.Viewport.Offset_X, -1.0 * m_visualizer.Viewport.Offset_Y);

            //Render Managment
            RenderLine rline = new RenderLine(line_View);
            // The entity keeps both the transformation bound to the wrapper and the wrapper
            // itself. UpdateEntities uses them to set new offsets and call Update on this same WPF
            // shape.
            line.Trasformation = new gmPrimitive.gTransformation(rline);
            line.RenderEntity = rline;

            // The shape becomes a child of GridEX, whose measure pass replaces this
            // RenderTransform whenever the visualizer has a Document.
            m_visualizer.AddEntity(line_View);
        }

        public void DrawRect(Geometry.gmEntities.gmEntity.gmSquare.gRect rect)
        {

            System.Windows.Shapes.Polygon rect_View = new System.Windows.Shapes.Polygon();

            //3<--2
            //|   ^
            //|   |
            //v   |
            //4-->1

            System.Windows.Point p1 = new System.Windows.Point(rect.InsertionPoint.X, rect.InsertionPoint.Y);
            // The outline starts at the insertion point, runs along +X by Width, then down in Y by
            // Height. Example: insertion (0, 10), Width 4 and Height 3 give (0,10), (4,10), (4,7),
            // (0,7). Because the visualizer flips Y with a ScaleTransform of (1, -1), the
            // insertion point shows as the top-left corner.
            System.Windows.Point p2 = new System.Windows.Point(rect.InsertionPoint.X + rect.Width, rect.InsertionPoint.Y);
            System.Windows.Point p3 = new System.Windows.Point(rect.InsertionPoint.X + rect.Width, rect.InsertionPoint.Y - rect.Height);
            System.Windows.Point p4 = new System.Windows.Point(rect.InsertionPoint.X, rect.InsertionPoint.Y - rect.Height);

            System.Windows.Media.PointCollection pointc = new System.Windows.Media.PointCollection();
            pointc.Add(p1);
            pointc.Add(p2);
            pointc.Add(p3);
            pointc.Add(p4);

            // A Polygon joins its last point back to the first, so four points give a closed
            // outline.
            rect_View.Points = pointc;

            System.Windows.Media.SolidColorBrush brs = new System.Windows.Media.SolidColorBrush();
            brs.Color = this.getColorFrom_gColor(rect.EntityStyle.StrokeColor);

            rect_View.StrokeThickness = rect.EntityStyle.StrokeThickness;
            rect_View.Stroke = brs;
            // Fill depends on Filled. STD_FILL gets a solid brush from FillColor, and
            // LINEAR_GRADIENT_FILL uses the style's gradient brush as it is. Any other value
            // leaves Fill unset, so only the outline is drawn.
            if (rect.Filled == gmConstant.gFillTypeConstant.STD_FILL)
            {
                System.Windows.Media.SolidColorBrush brs_back = new System.Windows.Media.SolidColorBrush();
                brs_back.Color = this.getColorFrom_gColor(rect.EntityStyle.FillColor);
                rect_View.Fill = brs_back;
            }
            if (rect.Filled == gmConstant.gFillTypeConstant.LINEAR_GRADIENT_FILL)
            {
                rect_View.Fill = rect.EntityStyle.LinearGradientBrush;
            }

            //Update Viewport
            UpdateViewport(rect.BoundingBox);


            // The same order as in DrawLine applies: the viewport is widened before this
            // translation is read.
            rect_View.RenderTransform = new System.Windows.Media.TranslateTransform(-1.0 * m_visualizer.Viewport.Offset_X, -1.0 * m_visualizer.Viewport.Offset_Y);
            RenderRect r_rect = new RenderRect(rect_View);
            // The wrapper lets UpdateEntities move this polygon later without rebuilding it.
            rect.Trasformation = new gmPrimitive.gTransformation(r_rect);
            rect.RenderEntity = r_rect;

            m_visualizer.AddEntity(rect_View);

        }

        public void DrawTriangle(Geometry.gmEntities.gmEntity.gmSquare.gTriangle triangle)
        {
            System.Windows.Shapes.Polygon trin_View = new System.Windows.Shapes.Polygon();

            // The three vertices are used in entity order, and the Polygon closes the third back
            // to the first.
            System.Windows.Point p1 = new System.Windows.Point(triangle.FirstPoint.X, triangle.FirstPoint.Y);
            System.Windows.Point p2 = new System.Windows.Point(triangle.SecondPoint.X, triangle.SecondPoint.Y);
            System.Windows.Point p3 = new System.Windows.Point(triangle.ThirdPoint.X, triangle.ThirdPoint.Y);

            System.Windows.Media.PointCollection pointc = new System.Windows.Media.PointCollection();
            pointc.Add(p1);
            pointc.Add(p2);
            pointc.Add(p3);

            System.Windows.Media.SolidColorBrush brs = new System.Windows.Media.SolidColorBrush();
            brs.Color = this.getColorFrom_gColor(triangle.EntityStyle.StrokeColor);

            trin_View.Points = pointc;
            trin_View.StrokeThickness = triangle.EntityStyle.StrokeThickness;
            trin_View.Stroke = brs;


            // Widening the viewport before the RenderTransform line keeps this triangle's own
            // minimum inside the shift.
            UpdateViewport(triangle.BoundingBox);


            trin_View.RenderTransform = new System.Windows.Media.TranslateTransform(-1.0 * m_visualizer.Viewport.Offset_X, -1.0 * m_visualizer.Viewport.Offset_Y);

            // Fill follows the same three-way rule as DrawRect: solid, gradient, or none.
            if (triangle.Filled == gmConstant.gFillTypeConstant.STD_FILL)
            {
                System.Windows.Media.SolidColorBrush brs_back = new System.Windows.Media.SolidColorBrush();
                brs_back.Color = this.getColorFrom_gColor(triangle.EntityStyle.FillColor);
                trin_View.Fill = brs_back;
            }
            if (triangle.Filled == gmConstant.gFillTypeConstant.LINEAR_GRADIENT_FILL)
            {
                trin_View.Fill = triangle.EntityStyle.LinearGradientBrush;
            }

            RenderTriangle r_Triangle = new RenderTriangle(trin_View);
            triangle.Trasformation = new gmPrimitive.gTransformation(r_Triangle);
            triangle.RenderEntity = r_Triangle;

            m_visualizer.AddEntity(trin_View);

        }

        public void DrawPolygon(Geometry.gmEntities.gmEntity.gmSquare.gPolygon polygon)
        {
            System.Windows.Shapes.Polygon poly_View = new System.Windows.Shapes.Polygon();
            System.Windows.Media.PointCollection pointc = new System.Windows.Media.PointCollection();

            // Vertices are copied in the order GetVertexes returns them. Each must be a gVertex,
            // because the cast throws InvalidCastException for any other gIVertex. An empty vertex
            // list gives a Polygon with no points, which draws nothing.
            foreach (Geometry.gmPrimitive.gIVertex ivertext in polygon.GetVertexes())
            {
                gmPrimitive.gVertex vertext = (gmPrimitive.gVertex)ivertext;
                System.Windows.Point poinpoly = new System.Windows.Point(vertext.X, vertext.Y);
                pointc.Add(poinpoly);
            }

            System.Windows.Media.SolidColorBrush brs = new System.Windows.Media.SolidColorBrush();
            brs.Color = this.getColorFrom_gColor(polygon.EntityStyle.StrokeColor);

            poly_View.Points = pointc;
            poly_View.StrokeThickness = polygon.EntityStyle.StrokeThickness;
            poly_View.Stroke = brs;
            if (polygon.Filled == gmConstant.gFillTypeConstant.STD_FILL)
            {
                System.Windows.Media.SolidColorBrush brs_back = new System.Windows.Media.SolidColorBrush();
                brs_back.Color = this.getColorFrom_gColor(polygon.EntityStyle.FillColor);
                poly_View.Fill = brs_back;
            }
            if (polygon.Filled == gmConstant.gFillTypeConstant.LINEAR_GRADIENT_FILL)
            {
                poly_View.Fill = polygon.EntityStyle.LinearGradientBrush;
            }


            // The polygon's bounding box, not its vertices, decides how far the viewport offsets
            // drop.
            UpdateViewport(polygon.BoundingBox);

            poly_View.RenderTransform = new System.Windows.Media.TranslateTransform(-1.0 * m_visualizer.Viewport.Offset_X, -1.0 * m_visualizer.Viewport.Offset_Y);

            // The WPF Polygon is wrapped so that UpdateEntities can reposition it through the
            // entity's Trasformation and RenderEntity.
            RenderPolygon rPolygon = new RenderPolygon(poly_View);
            polygon.Trasformation = new gmPrimitive.gTransformation(rPolygon);
            polygon.RenderEntity = rPolygon;


            m_visualizer.AddEntity(poly_View);

        }

        public void DrawCircle(Geometry.gmEntities.gmEntity.gmCurve.gCircle circle)
        {
            System.Windows.Shapes.Path circle_View = new System.Windows.Shapes.Path();
            System.Windows.Media.PathGeometry cir_geo = new System.Windows.Media.PathGeometry();

            System.Windows.Media.PathFigure cir_figure = new System.Windows.Media.PathFigure();

            // A single ArcSegment cannot draw a full circle, because its start and end would be
            // the same point. The circle is therefore two half arcs between the left and right
            // edges of the bounding box at mid height. Example: a box from (3,3) to (7,7) gives
            // start (3,5), end (7,5) and radius 2.
            cir_figure.StartPoint = new System.Windows.Point(circle.BoundingBox.Min.X, circle.BoundingBox.MidPoint.Y);
            // The figures stay open; WPF still paints the area each half encloses with its chord
            // when Fill is set.
            cir_figure.IsClosed = false;

            System.Windows.Media.ArcSegment cir_seg = new System.Windows.Media.ArcSegment();
            cir_seg.Point = new System.Windows.Point(circle.BoundingBox.Max.X, circle.BoundingBox.MidPoint.Y);
            // Both radii equal Radius. If that is less than half the distance between the end
            // points, WPF scales the ellipse up so the arc still reaches the end point.
            cir_seg.Size = new System.Windows.Size(circle.Radius, circle.Radius);
            cir_seg.SweepDirection = System.Windows.Media.SweepDirection.Counterclockwise;

            System.Windows.Media.PathFigure cir_figure2 = new System.Windows.Media.PathFigure();
            cir_figure2.StartPoint = new System.Windows.Point(circle.BoundingBox.Min.X, circle.BoundingBox.MidPoint.Y);
            cir_figure2.IsClosed = false;

            System.Windows.Media.ArcSegment cir_seg2 = new System.Windows.Media.ArcSegment();
            cir_seg2.Point = new System.Windows.Point(circle.BoundingBox.Max.X, circle.BoundingBox.MidPoint.Y);
            cir_seg2.Size = new System.Windows.Size(circle.Radius, circle.Radius);
            // The opposite sweep direction draws the other half of the circle between the same two
            // points.
            cir_seg2.SweepDirection = System.Windows.Media.SweepDirection.Clockwise;

            cir_figure.Segments.Add(cir_seg);

            cir_figure2.Segments.Add(cir_seg2);

            cir_geo.Figures.Add(cir_figure);
            cir_geo.Figures.Add(cir_figure2);
            circle_View.Data = cir_geo;


            System.Windows.Media.SolidColorBrush brs = new System.Windows.Media.SolidColorBrush();
            brs.Color = this.getColorFrom_gColor(circle.EntityStyle.StrokeColor);
            circle_View.StrokeThickness = circle.EntityStyle.StrokeThickness;
            circle_View.Stroke = brs;
            if (circle.Filled == gmConstant.gFillTypeConstant.STD_FILL)
            {
                System.Windows.Media.SolidColorBrush brs_back = new System.Windows.Media.SolidColorBrush();
                brs_back.Color = this.getColorFrom_gColor(circle.EntityStyle.FillColor);
                circle_View.Fill = brs_back;
            }
            if (circle.Filled == gmConstant.gFillTypeConstant.LINEAR_GRADIENT_FILL)
            {
                circle_View.Fill = circle.EntityStyle.LinearGradientBrush;
            }

            // As with the other shapes, the viewport is updated before the translation is read.
            UpdateViewport(circle.BoundingBox);


            circle_View.RenderTransform = new System.Windows.Media.TranslateTransform(-1.0 * m_visualizer.Viewport.Offset_X, -1.0 * m_visualizer.Viewport.Offset_Y);

            // The Path is wrapped so that later offset changes replace its RenderTransform.
            RenderCircle rCircle = new RenderCircle(circle_View);
            circle.Trasformation = new gmPrimitive.gTransformation(rCircle);
            circle.RenderEntity = rCircle;


            m_visualizer.AddEntity(circle_View);

        }

        public void DrawArc(Geometry.gmEntities.gmEntity.gmCurve.gArc arc)
        {
            System.Windows.Shapes.Path arc_View = new System.Windows.Shapes.Path();
            System.Windows.Media.PathGeometry cir_geo = new System.Windows.Media.PathGeometry();

            System.Windows.Media.PathFigure cir_figure = new System.Windows.Media.PathFigure();

            cir_figure.StartPoint = new System.Windows.Point(arc.StartPoint.X, arc.StartPoint.Y);
            cir_figure.IsClosed = false;

            System.Windows.Media.ArcSegment cir_seg = new System.Windows.Media.ArcSegment();
            cir_seg.Point = new System.Windows.Point(arc.EndPoint.X, arc.EndPoint.Y);
            cir_seg.Size = new System.Windows.Size(arc.Radius, arc.Radius);
            // The arc runs clockwise from StartPoint to EndPoint. Of the two arcs with this radius
            // through those points, IsLargeArc picks the longer one when IsOver180 is true and the
            // shorter one otherwise. The visualizer's Y flip mirrors the drawing, so the sweep
            // appears reversed on screen.
            cir_seg.SweepDirection = System.Windows.Media.SweepDirection.Clockwise;

            if (arc.IsOver180)
                cir_seg.IsLargeArc = true;
            cir_figure.Segments.Add(cir_seg);

            cir_geo.Figures.Add(cir_figure);

            arc_View.Data = cir_geo;


            System.Windows.Media.SolidColorBrush brs = new System.Windows.Media.SolidColorBrush();
            brs.Color = this.getColorFrom_gColor(arc.EntityStyle.StrokeColor);
            arc_View.StrokeThickness = arc.EntityStyle.StrokeThickness;
            arc_View.Stroke = brs;
            // Filling this open arc paints the region between the curve and its chord.
            if (arc.Filled == gmConstant.gFillTypeConstant.STD_FILL)
            {
                System.Windows.Media.SolidColorBrush brs_back = new System.Windows.Media.SolidColorBrush();
                brs_back.Color = this.getColorFrom_gColor(arc.EntityStyle.FillColor);
                arc_View.Fill = brs_back;
            }
            if (arc.Filled == gmConstant.gFillTypeConstant.LINEAR_GRADIENT_FILL)
            {
                arc_View.Fill = arc.EntityStyle.LinearGradientBrush;
            }

            UpdateViewport(arc.BoundingBox);


            arc_View.RenderTransform = new System.Windows.Media.TranslateTransform(-1.0 * m_visualizer.Viewport.Offset_X, -1.0 * m_visualizer.Viewport.Offset_Y);

            // The arc's wrapper is linked like the others so UpdateEntities can move it.
            RenderArc rArc = new RenderArc(arc_View);
            arc.Trasformation = new gmPrimitive.gTransformation(rArc);
            arc.RenderEntity = rArc;

            m_visualizer.AddEntity(arc_View);

        }
        #endregion

        /// <summary>
        /// Only lowers the offsets: each axis takes the box minimum when that is below the current
        /// value. Offset_X and Offset_Y therefore track the smallest coordinates drawn since the
        /// viewport was created. Example: offsets (0, 0) and a box with Min (-3, 4) give (-3, 0). A
        /// null box changes nothing, and maxima are never used.
        /// </summary>
        public void UpdateViewport(Geometry.gmPrimitive.gIBoundingBox bBox)
        {
            if (bBox == null)
                return;

            if (bBox.Min.X < m_visualizer.Viewport.Offset_X)
            {
                m_visualizer.Viewport.Offset_X = bBox.Min.X;
            }
            if (bBox.Min.Y < m_visualizer.Viewport.Offset_Y)
            {
                m_visualizer.Viewport.Offset_Y = bBox.Min.Y;
            }
        }

        public void UpdateEntities()
        {
            // Does nothing unless the viewport's Changed flag is set.
            if (m_visualizer.Viewport.Changed == true)
            {
                // Each item in the current layer must be a gAEntity, and it needs the
                // Trasformation and RenderEntity that the Draw methods assign. The negated offsets
                // are written first, then Update replaces the shape's RenderTransform.
                foreach (Geometry.gmEntities.gmEntity.gmEntities.gAEntity ent in this.m_document.CurrentLayer.EntitiesList)
                {
                    ent.Trasformation.Translate_OffsetX = -1.0 * m_visualizer.Viewport.Offset_X;
                    ent.Trasformation.Translate_OffsetY = -1.0 * m_visualizer.Viewport.Offset_Y;
                    ent.RenderEntity.Update();
                }
                // Clearing the flag makes later calls skip the walk until something marks the
                // viewport changed again.
                m_visualizer.Viewport.Changed = false;
            }
        }

        #region Color Uilities
        public System.Windows.Media.Color getColorFrom_gColor(Geometry.gmEntities.gmStyle.gColor color)
        {
            // Nine listed values map to named WPF colors; any other value, including a default
            // one, gives Black.
            System.Windows.Media.Color cl = System.Windows.Media.Colors.Black;

            switch (color)
            {
                case gmEntities.gmStyle.gColor.GRIGIO_SCURO:
                    cl = System.Windows.Media.Colors.DarkGray;
                    break;
                case gmEntities.gmStyle.gColor.GRIGIO:
                    cl = System.Windows.Media.Colors.Gray;
                    break;
                case gmEntities.gmStyle.gColor.BIANCO:
                    cl = System.Windows.Media.Colors.White;
                    break;
                case gmEntities.gmStyle.gColor.GIALLO:
                    cl = System.Windows.Media.Colors.Yellow;
                    break;
                case gmEntities.gmStyle.gColor.CIANO:
                    cl = System.Windows.Media.Colors.Cyan;
                    break;
                case gmEntities.gmStyle.gColor.BLU:
                    cl = System.Windows.Media.Colors.Blue;
                    break;
                case gmEntities.gmStyle.gColor.VERDE:
                    cl = System.Windows.Media.Colors.Green;
                    break;
                case gmEntities.gmStyle.gColor.ROSSO:
                    cl = System.Windows.Media.Colors.Red;
                    break;
                case gmEntities.gmStyle.gColor.MAGENTA:
                    cl = System.Windows.Media.Colors.Magenta;
                    break;
                default:
                    cl = System.Windows.Media.Colors.Black;
                    break;
            }
            return cl;
        }

        public double[] getDashArrayFrom_gStrokeStyle(Geometry.gmEntities.gmStyle.gStrokeStyle stroke)
        {
            // DASH, DOT, DASH_DOT and DASH_DOT_DOT map to the matching gStyleConstant arrays;
            // every other value gives SOLID.
            double[] cl = Geometry.gmConstant.gStyleConstant.SOLID;

            switch (stroke)
            {
                case gmEntities.gmStyle.gStrokeStyle.DASH:
                    cl = Geometry.gmConstant.gStyleConstant.DASH;
                    break;
                case gmEntities.gmStyle.gStrokeStyle.DOT:
                    cl = Geometry.gmConstant.gStyleConstant.DOT;
                    break;
                case gmEntities.gmStyle.gStrokeStyle.DASH_DOT:
                    cl = Geometry.gmConstant.gStyleConstant.DASH_DOT;
                    break;
                case gmEntities.gmStyle.gStrokeStyle.DASH_DOT_DOT:
                    cl = Geometry.gmConstant.gStyleConstant.DASH_DOT_DOT;
                    break;
                default:
                    cl = Geometry.gmConstant.gStyleConstant.SOLID;
                    break;
            }
            return cl;
        }
        #endregion

        /// <summary>
        /// The visualizer's Clear also installs a new viewport, so the next Draw starts from that
        /// viewport's initial offsets rather than the old minimum.
        /// </summary>
        public void Clear()
        {
            //Clear Visualizer
            m_visualizer.Clear();
            //Clear References
            m_document.Clear();
        }
    }
}
