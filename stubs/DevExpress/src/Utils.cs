// Stand-in for DevExpress.Utils (appearance objects, alignments, image collections, tool-tip
// controller, PointFloat), DevExpress.Utils.Drawing, DevExpress.LookAndFeel,
// DevExpress.DataAccess.ObjectBinding and DevExpress.Data.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public Image Image { get; set; }
        public object ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ContentAlignment ImageAlign { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        /// <summary>
        /// Copies only BackColor, ForeColor and Font and keeps the rest, such as BackColor2, Image
        /// and the options, whereas DevExpress copies the whole appearance.
        /// </summary>
        public void Assign(AppearanceObject a) { BackColor = a.BackColor; ForeColor = a.ForeColor; Font = a.Font; }
    }
    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(object owner) { }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        /// <summary>
        /// The stored streamer loads nothing, so Images stays empty unless images are added in
        /// code, whereas DevExpress fills the collection from the streamed images.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        internal ImageList List { get; } = new ImageList();
        public ImageCollectionImages Images { get { return new ImageCollectionImages(List); } }
        /// <summary>
        /// This size is not passed to the inner ImageList, so stored and padding images take that
        /// list's own size, 16 by 16 unless it is changed, rather than this one as in DevExpress.
        /// </summary>
        public Size ImageSize { get; set; } = new Size(16, 16);
        public void AddImage(Image image) { Images.Add(image); }
    }

    /// <summary>The images of an ImageCollection. The designer names images by index after loading
    /// them from ImageStream; an index past the loaded images gets an empty image of ImageSize.</summary>
    public class ImageCollectionImages
    {
        private readonly ImageList _list;
        internal ImageCollectionImages(ImageList list) { _list = list; }
        public int Count { get { return _list.Images.Count; } }
        public Image this[int index] { get { return _list.Images[index]; } }
        public Image this[string key] { get { return _list.Images[key]; } }
        public void Add(Image image) { _list.Images.Add(image); }
        public void Add(Image image, string key) { _list.Images.Add(key, image); }
        public void SetKeyName(int index, string name)
        {
            while (_list.Images.Count <= index) _list.Images.Add(new Bitmap(_list.ImageSize.Width, _list.ImageSize.Height));
            _list.Images.SetKeyName(index, name);
        }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) { Object = obj; Text = text; Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public Image ToolTipImage { get; set; }
        public ToolTipType ToolTipType { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point point) { SelectedControl = control; SelectedObject = selectedObject; Info = info; ControlMousePosition = point; }
        public Control SelectedControl { get; private set; }
        public object SelectedObject { get; private set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; private set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipController : Component
    {
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public ToolTipType ToolTipType { get; set; }
        public bool AllowHtmlText { get; set; }
        public int AutoPopDelay { get; set; }
        public int InitialDelay { get; set; }
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        /// <summary>
        /// Only this method raises GetActiveObjectInfo, and it ignores its control argument,
        /// whereas DevExpress raises the event itself as the mouse rests over a control the
        /// controller serves.
        /// </summary>
        internal void RaiseGetActiveObjectInfo(Control c, ToolTipControllerGetActiveObjectInfoEventArgs e) { GetActiveObjectInfo?.Invoke(this, e); }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ProgressAnimationMode { Default, Cycle, PingPong }
}

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager { }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public bool UseWindowsXPTheme { get; set; }
        public string SkinName { get; set; }
        /// <summary>
        /// Only stores the name and restyles no control, whereas DevExpress applies the skin.
        /// </summary>
        public void SetSkinStyle(string skin) { SkinName = skin; }
    }
}

namespace DevExpress.DataAccess.ObjectBinding
{
    public class ObjectDataSource : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public ObjectDataSource() { }
        public ObjectDataSource(IContainer container) { container?.Add(this); }
        public object DataSource { get; set; }
        public string Name { get; set; }
        public string DataMember { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}
