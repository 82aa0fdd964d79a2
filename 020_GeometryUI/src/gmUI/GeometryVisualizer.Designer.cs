using System.Windows;
using gDocument = global::Geometry.gmDocument.gDocument;

namespace Geometry.UI.gmUI
{
    /// <summary>
    /// Visualizzatore geometrico.
    /// </summary>
    public class GeometryVisualizer : System.Windows.Controls.Border,IGeometryVisualizer
    {
        //Dependecy Property
        private static readonly DependencyProperty gDocumentProperty =
            DependencyProperty.Register("gDocumentVal", typeof(gDocument), typeof(GeometryVisualizer),     //Name(gDocumentVal) not gDocument for binding type converter .
                new FrameworkPropertyMetadata(null, 
                    new PropertyChangedCallback(OnCurrentTimePropertyChanged)));


        private static void OnCurrentTimePropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }

            gmDocument.gIDocument RenderDocument = new gDocument();
            RenderDocument.Clear();

            GeometryVisualizer vis = (GeometryVisualizer)source;
            vis.Clear();

            gmUIRender.Render rd = new gmUIRender.Render(RenderDocument, vis);

            gDocument docvalue = (gDocument)e.NewValue;
            for (int i = 0; i < docvalue.CurrentLayer.EntitiesList.Count; i++)
            {
                RenderDocument.CurrentLayer.Add(docvalue.CurrentLayer.EntitiesList[i]);
            }

        }
        private System.Windows.Controls.Viewbox m_viewbox;

        

        public gDocument gDocumentVal
        {
            set
            {
                SetValue(gDocumentProperty, value);                
            }
            get { return (gDocument)GetValue(gDocumentProperty); }
        }

        public new System.Windows.Thickness Margin
        {
            get
            {
                return m_grid.Margin;
            }
            set
            {
                m_grid.Margin = value;
            }
        }
        public new System.Windows.Media.Brush Background
        {
            get
            {
                return m_grid.Background;
            }
            set
            {
                m_grid.Background = value;
            }
        }

        public new bool IsEnable
        {
            get
            {
                return m_grid.IsEnabled;
            }
            set
            {
                m_grid.IsEnabled = value;
            }
        }
               
        public gmPrimitive.gIViewport Viewport
        {
            get
            {
                return m_grid.Viewport;
            }
            set
            {
                m_grid.Viewport = value;
            }
        }

        private GridEX m_grid;
        private gmDocument.gIDocument m_document;

        public gmDocument.gIDocument Document
        {
            get
            {
                return m_document;
            }
            set
            {
                m_document = value;
            }
        }

        public bool ShowGridLines { get; set; }

        public GeometryVisualizer()
        {
            this.Name = "Border";
            this.LayoutTransform = new System.Windows.Media.ScaleTransform(1, -1, 0.5, 0.5);

            m_viewbox = new System.Windows.Controls.Viewbox();
            m_grid = new GridEX();
            m_grid.Name = "Grid";
            m_grid.Background = System.Windows.Media.Brushes.White;
            m_grid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            m_grid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            m_grid.Margin = new Thickness(20);
            m_grid.Focusable = false;
            m_viewbox.Child = m_grid;
            m_viewbox.Focusable = false;
            this.Child = m_viewbox;
        }

        public void AddEntity(System.Windows.Shapes.Shape entity)
        {
            entity.UpdateLayout();
            m_grid.Children.Add(entity);
        }

        public void Clear()
        {
            m_grid.Children.Clear();
            m_grid.Viewport = new gmPrimitive.gViewport();
        }

        private object _Id;
        public object Id { get { return _Id; } set { _Id = value; } }
    }
}
