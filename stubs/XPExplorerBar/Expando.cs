// Stand-in for XPExplorerBar.Expando: a titled group of task items, built over a WinForms Panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPExplorerBar
{
    /// <summary>
    /// The header shows the title image, Text and the arrow; a click on it collapses the group to
    /// the header or expands it to the height its items need.
    /// </summary>
    public class Expando : Panel, ISupportInitialize
    {
        private const int HeaderHeight = 25;
        private const int BottomMargin = 11;
        private readonly ExpandoInfo _customSettings = new ExpandoInfo();
        private readonly HeaderInfo _customHeaderSettings = new HeaderInfo();
        private readonly ItemCollection _items;
        private bool _collapsed;

        public Expando()
        {
            _items = new ItemCollection(this);
            ResizeRedraw = true;
        }

        /// <summary>
        /// Only stored, so collapsing and expanding happen at once here, while XPExplorerBar can
        /// animate them when this is set.
        /// </summary>
        public bool Animate { get; set; }
        /// <summary>
        /// Only stored, so items keep the positions they were given, unlike XPExplorerBar, which
        /// can lay them out itself when this is set.
        /// </summary>
        public bool AutoLayout { get; set; }
        public Image TitleImage { get; set; }
        /// <summary>Kept as set; the expanded height follows the items.</summary>
        public int ExpandedHeight { get; set; }

        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                _collapsed = value;
                int height = HeaderHeight;
                if (!value)
                    foreach (Control item in Controls)
                        height = Math.Max(height, item.Bottom + BottomMargin);
                Height = height;
                Invalidate();
            }
        }

        public ExpandoInfo CustomSettings
        {
            get { return _customSettings; }
        }

        public HeaderInfo CustomHeaderSettings
        {
            get { return _customHeaderSettings; }
        }

        public ItemCollection Items
        {
            get { return _items; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            BackColor = _customSettings.NormalBackColor;
            Collapsed = _collapsed;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            HeaderInfo header = _customHeaderSettings;
            Rectangle bounds = new Rectangle(0, 0, Width, HeaderHeight);
            using (Brush back = header.TitleGradient
                ? (Brush)new LinearGradientBrush(bounds, header.NormalGradientStartColor, header.NormalGradientEndColor, LinearGradientMode.Horizontal)
                : new SolidBrush(header.NormalBackColor))
                e.Graphics.FillRectangle(back, bounds);
            int left = 4;
            if (TitleImage != null)
            {
                e.Graphics.DrawImage(TitleImage, left, (HeaderHeight - TitleImage.Height) / 2);
                left += TitleImage.Width + 4;
            }
            Image arrow = _collapsed ? header.NormalArrowDown : header.NormalArrowUp;
            if (arrow != null)
                e.Graphics.DrawImage(arrow, Width - arrow.Width - 4, (HeaderHeight - arrow.Height) / 2);
            using (Font title = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, Text, title, new Rectangle(left, 0, Width - left - 24, HeaderHeight), header.NormalTitleColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight)
                Collapsed = !_collapsed;
        }

        public class ItemCollection
        {
            private readonly Expando _owner;

            internal ItemCollection(Expando owner)
            {
                _owner = owner;
            }

            public void AddRange(Control[] controls)
            {
                _owner.Controls.AddRange(controls);
            }
        }
    }

    public class ExpandoInfo
    {
        public Color NormalBackColor { get; set; }
        public Color NormalBorderColor { get; set; }
        public Color SpecialBackColor { get; set; }
        public Color SpecialBorderColor { get; set; }
    }

    public class HeaderInfo
    {
        /// <summary>
        /// Only the normal arrows, the normal gradient, back and title colours and TitleGradient
        /// are drawn here, and the hot and special values are never read, while XPExplorerBar uses
        /// them for hover and for special groups.
        /// </summary>
        public Image NormalArrowDown { get; set; }
        public Image NormalArrowDownHot { get; set; }
        public Image NormalArrowUp { get; set; }
        public Image NormalArrowUpHot { get; set; }
        public Image SpecialArrowDown { get; set; }
        public Image SpecialArrowDownHot { get; set; }
        public Image SpecialArrowUp { get; set; }
        public Image SpecialArrowUpHot { get; set; }
        public Color NormalBackColor { get; set; }
        public Color NormalBorderColor { get; set; }
        public Color NormalGradientStartColor { get; set; }
        public Color NormalGradientEndColor { get; set; }
        public Color NormalTitleColor { get; set; }
        public Color NormalTitleHotColor { get; set; }
        public Color SpecialBackColor { get; set; }
        public Color SpecialBorderColor { get; set; }
        public Color SpecialGradientStartColor { get; set; }
        public Color SpecialGradientEndColor { get; set; }
        public Color SpecialTitleColor { get; set; }
        public Color SpecialTitleHotColor { get; set; }
        public bool TitleGradient { get; set; }
    }
}
