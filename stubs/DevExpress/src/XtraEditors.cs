// Stand-in for DevExpress.XtraEditors (+ .Controls, .Mask, .Repository): forms, labels, buttons
// and edit controls over the nearest System.Windows.Forms controls, with the EditValue /
// Properties members the callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, Plus, Minus, Redo, Undo, Delete, OK, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown, Search, Clear }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
    public enum ProgressViewStyle { Broken, Solid }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }
    public class EditorButtonCollection : List<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { base.AddRange(buttons); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }
    public class ImageComboBoxItemCollection : List<object>
    {
        public void AddRange(object[] items) { base.AddRange(items); }
    }

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public char PlaceHolder { get; set; } = '_';
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ZoomingOperationMode { Default, MouseWheel, ControlMouseWheel }

    public class RepositoryItem : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        internal Control OwnerEdit;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnReadOnlyChanged(); } }
        private bool _readOnly;
        /// <summary>
        /// Empty here, so ReadOnly reaches the control only for text editors; in DevExpress it
        /// makes any editor read-only.
        /// </summary>
        protected virtual void OnReadOnlyChanged() { }
        public string NullText { get; set; }
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        /// <summary>
        /// Only stored: values are shown without these formats, unlike DevExpress.
        /// </summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public bool AllowFocused { get; set; } = true;
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemTextEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// Only stored: no mask is applied to typing or display, unlike DevExpress.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; TextBox tb = OwnerEdit as TextBox; if (tb != null) tb.MaxLength = value <= 0 ? 32767 : value; }
        }
        private int _maxLength;
        public CharacterCasing CharacterCasing { get; set; }
        public char PasswordChar { get; set; }
        protected override void OnReadOnlyChanged() { TextBoxBase tb = OwnerEdit as TextBoxBase; if (tb != null) tb.ReadOnly = ReadOnly; }
    }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        /// <summary>
        /// Only stored: the NumericUpDown keeps the decimal range that SpinEdit sets and its own
        /// step, while DevExpress bounds and steps the editor with these.
        /// </summary>
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public bool IsFloatValue { get; set; } = true;
        public decimal Increment { get; set; } = 1;
    }
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get { return OwnerEdit != null ? OwnerEdit.Text : _caption; } set { _caption = value; if (OwnerEdit != null) OwnerEdit.Text = value; } }
        private string _caption;
        public HorzAlignment GlyphAlignment { get; set; }
    }
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode
        {
            get { return _sizeMode; }
            // Every mode other than Stretch and Clip maps to Zoom, so Squeeze also enlarges small
            // pictures, which DevExpress does not.
            set { _sizeMode = value; PictureBox pb = OwnerEdit as PictureBox; if (pb != null) pb.SizeMode = value == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : value == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom; }
        }
        private PictureSizeMode _sizeMode;
        public ZoomingOperationMode ZoomingOperationMode { get; set; }
        public bool ShowScrollBars { get; set; }
        public bool ShowMenu { get; set; }
    }
    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        private object _dataSource; private string _display = ""; private string _value = "";
        public object DataSource { get { return _dataSource; } set { _dataSource = value; Bind(); } }
        public string DisplayMember { get { return _display; } set { _display = value ?? ""; Bind(); } }
        public string ValueMember { get { return _value; } set { _value = value ?? ""; Bind(); } }
        private void Bind()
        {
            ComboBox cb = OwnerEdit as ComboBox;
            if (cb == null) return;
            cb.DisplayMember = _display;
            cb.ValueMember = _value;
            cb.DataSource = _dataSource;
        }
    }
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
    }
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
    }
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
    }
    public class RepositoryItemColorEdit : RepositoryItemButtonEdit { }
    public class RepositoryItemFontEdit : RepositoryItemButtonEdit { }
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get { return Bar != null ? Bar.Minimum : 0; } set { if (Bar != null) Bar.Minimum = value; } }
        public int Maximum { get { return Bar != null ? Bar.Maximum : 100; } set { if (Bar != null) Bar.Maximum = value; } }
        public int Step { get { return Bar != null ? Bar.Step : 1; } set { if (Bar != null) Bar.Step = value; } }
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public DevExpress.Utils.Drawing.ProgressAnimationMode ProgressAnimationMode { get; set; }
        public int MarqueeAnimationSpeed { get; set; }
        internal ProgressBar Bar { get { return OwnerEdit as ProgressBar; } }
    }
    public class RepositoryItemMarqueeProgressBar : RepositoryItemProgressBar { }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum FormatCondition { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    public class FormatConditionRuleValue
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatCondition Condition { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public string Expression { get; set; }
    }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ToolTipController ToolTipController { get; set; }
        public new BorderStyles BorderStyle { get; set; }
    }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new ImageLocation ImageLocation { get; set; }
        public ToolTipController ToolTipController { get; set; }
        /// <summary>An ImageList or a DevExpress.Utils.ImageCollection; ImageIndex picks from it.</summary>
        public new object ImageList
        {
            get { return _images; }
            set { _images = value; ImageCollection c = value as ImageCollection; base.ImageList = value as System.Windows.Forms.ImageList ?? (c == null ? null : c.List); }
        }
        private object _images;
        public bool AllowFocus { get; set; } = true;
        public BorderStyles ButtonStyle { get; set; }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public bool ShowCaption { get; set; } = true;
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl() { AutoScroll = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class TextEdit : TextBox
    {
        public new BorderStyles BorderStyle { get; set; }
        private readonly RepositoryItemTextEdit _properties;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        protected TextEdit(RepositoryItemTextEdit properties) { _properties = properties; _properties.OwnerEdit = this; }
        public RepositoryItemTextEdit Properties { get { return _properties; } }
        /// <summary>
        /// Always reads back the text as a string, so a number comes back as a string and null as
        /// empty; DevExpress returns the object that was set.
        /// </summary>
        public virtual object EditValue { get { return Text; } set { Text = value == null || value == DBNull.Value ? "" : Convert.ToString(value); } }
        /// <summary>
        /// Never assigned, so it stays null; in DevExpress it holds the value from before the
        /// current edit.
        /// </summary>
        public object OldEditValue { get; private set; }
        public ToolTipController ToolTipController { get; set; }
        public event EventHandler EditValueChanged;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        public bool IsModified { get { return Modified; } set { Modified = value; } }
    }

    public class SpinEdit : NumericUpDown
    {
        public new BorderStyles BorderStyle { get; set; }
        private readonly RepositoryItemSpinEdit _properties = new RepositoryItemSpinEdit();
        public SpinEdit() { _properties.OwnerEdit = this; Minimum = decimal.MinValue; Maximum = decimal.MaxValue; DecimalPlaces = 2; }
        public RepositoryItemSpinEdit Properties { get { return _properties; } }
        public object EditValue
        {
            get { return Value; }
            set { decimal d = 0; if (value != null && value != DBNull.Value) decimal.TryParse(Convert.ToString(value), out d); Value = Math.Max(Minimum, Math.Min(Maximum, d)); }
        }
        public ToolTipController ToolTipController { get; set; }
        public event EventHandler EditValueChanged;
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class CheckEdit : CheckBox
    {
        public new BorderStyles BorderStyle { get; set; }
        private readonly RepositoryItemCheckEdit _properties = new RepositoryItemCheckEdit();
        public CheckEdit() { _properties.OwnerEdit = this; }
        public RepositoryItemCheckEdit Properties { get { return _properties; } }
        public object EditValue { get { return Checked; } set { Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value); } }
        public ToolTipController ToolTipController { get; set; }
        public event EventHandler EditValueChanged;
        protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class PictureEdit : PictureBox
    {
        public new BorderStyles BorderStyle { get; set; }
        private readonly RepositoryItemPictureEdit _properties = new RepositoryItemPictureEdit();
        public PictureEdit() { _properties.OwnerEdit = this; SizeMode = PictureBoxSizeMode.Zoom; }
        public RepositoryItemPictureEdit Properties { get { return _properties; } }
        public new Image Image { get { return base.Image; } set { base.Image = value; EditValueChanged?.Invoke(this, EventArgs.Empty); } }
        public object EditValue { get { return base.Image; } set { Image = value as Image; } }
        public ToolTipController ToolTipController
        {
            get { return _tt; }
            set { _tt = value; }
        }
        private ToolTipController _tt;
        public event EventHandler EditValueChanged;
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (_tt != null)
            {
                ToolTipControllerGetActiveObjectInfoEventArgs a = new ToolTipControllerGetActiveObjectInfoEventArgs(this, this, null, PointToClient(Cursor.Position));
                _tt.RaiseGetActiveObjectInfo(this, a);
            }
        }
    }

    public class LookUpEdit : ComboBox
    {
        public new BorderStyles BorderStyle { get; set; }
        private readonly RepositoryItemLookUpEdit _properties = new RepositoryItemLookUpEdit();
        public LookUpEdit() { _properties.OwnerEdit = this; DropDownStyle = ComboBoxStyle.DropDownList; }
        public RepositoryItemLookUpEdit Properties { get { return _properties; } }
        public object EditValue
        {
            get { return string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue; }
            set { if (value == null || value == DBNull.Value) SelectedIndex = -1; else if (string.IsNullOrEmpty(ValueMember)) SelectedItem = value; else SelectedValue = MatchValue(value); }
        }
        private object MatchValue(object value)
        {
            // The value list may hold another numeric type than the one given (Int64 against Int32).
            foreach (object item in Items)
            {
                object v = FilterItemOnProperty(item, ValueMember);
                if (v != null && Convert.ToString(v) == Convert.ToString(value)) return v;
            }
            return value;
        }
        public ToolTipController ToolTipController { get; set; }
        public event EventHandler EditValueChanged;
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        public object GetColumnValue(string fieldName) { return SelectedItem == null ? null : FilterItemOnProperty(SelectedItem, fieldName); }
    }

    public class ImageComboBoxEdit : ComboBox
    {
        public new BorderStyles BorderStyle { get; set; }
        private readonly RepositoryItemImageComboBox _properties = new RepositoryItemImageComboBox();
        public ImageComboBoxEdit() { _properties.OwnerEdit = this; DropDownStyle = ComboBoxStyle.DropDownList; }
        public RepositoryItemImageComboBox Properties { get { return _properties; } }
        protected override void OnDropDown(EventArgs e) { SyncItems(); base.OnDropDown(e); }
        private void SyncItems()
        {
            if (Items.Count == _properties.Items.Count) return;
            Items.Clear();
            foreach (object o in _properties.Items) Items.Add(o);
        }
        public object EditValue
        {
            get { ImageComboBoxItem i = SelectedItem as ImageComboBoxItem; return i == null ? SelectedItem : i.Value; }
            set
            {
                SyncItems();
                foreach (object o in Items)
                {
                    ImageComboBoxItem i = o as ImageComboBoxItem;
                    if (i != null && Convert.ToString(i.Value) == Convert.ToString(value)) { SelectedItem = o; return; }
                }
                SelectedIndex = -1;
            }
        }
        public ToolTipController ToolTipController { get; set; }
        public event EventHandler EditValueChanged;
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ColorEdit : ComboBox
    {
        public new BorderStyles BorderStyle { get; set; }
        private readonly RepositoryItemColorEdit _properties = new RepositoryItemColorEdit();
        private Color _color = Color.Empty;
        public ColorEdit() { _properties.OwnerEdit = this; }
        public RepositoryItemColorEdit Properties { get { return _properties; } }
        public Color Color { get { return _color; } set { _color = value; Text = value.IsEmpty ? "" : (value.IsNamedColor ? value.Name : value.R + "; " + value.G + "; " + value.B); BackColor = value.IsEmpty || value.A < 255 ? SystemColors.Window : value; EditValueChanged?.Invoke(this, EventArgs.Empty); } }
        public object EditValue { get { return _color; } set { Color = value is Color ? (Color)value : value is int ? Color.FromArgb((int)value) : Color.Empty; } }
        public ToolTipController ToolTipController { get; set; }
        public event EventHandler EditValueChanged;
        /// <summary>
        /// Opens the system color dialog on drop-down, where DevExpress shows its own color popup.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            using (ColorDialog d = new ColorDialog { Color = _color })
                if (d.ShowDialog() == DialogResult.OK) Color = d.Color;
        }
    }

    public class FontEdit : ComboBox
    {
        public new BorderStyles BorderStyle { get; set; }
        private readonly RepositoryItemFontEdit _properties = new RepositoryItemFontEdit();
        public FontEdit()
        {
            _properties.OwnerEdit = this;
            try { foreach (FontFamily f in FontFamily.Families) Items.Add(f.Name); } catch (Exception) { }
        }
        public RepositoryItemFontEdit Properties { get { return _properties; } }
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
        public ToolTipController ToolTipController { get; set; }
        public event EventHandler EditValueChanged;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemProgressBar _properties = new RepositoryItemProgressBar();
        public ProgressBarControl() { _properties.OwnerEdit = this; }
        public RepositoryItemProgressBar Properties { get { return _properties; } }
        public int Position { get { return Value; } set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
        /// <summary>
        /// Never raised, and no title text is drawn whatever ShowTitle says, unlike DevExpress.
        /// </summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public object EditValue { get { return Value; } set { Position = Convert.ToInt32(value); } }
        public void PerformStep() { base.PerformStep(); }
        public void Increment(int v) { base.Increment(v); }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemMarqueeProgressBar _properties = new RepositoryItemMarqueeProgressBar();
        public MarqueeProgressBarControl() { _properties.OwnerEdit = this; Style = ProgressBarStyle.Marquee; }
        public RepositoryItemMarqueeProgressBar Properties { get { return _properties; } }
        public object EditValue { get; set; }
    }
}
