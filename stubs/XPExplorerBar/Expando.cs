// Stand-in for XPExplorerBar.Expando: a titled group of task items, built over a WinForms Panel.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XPExplorerBar
{
    public class Expando : Panel, ISupportInitialize
    {
        private readonly ExpandoInfo _customSettings = new ExpandoInfo();
        private readonly HeaderInfo _customHeaderSettings = new HeaderInfo();
        private readonly ItemCollection _items;
        private int _expandedHeight;

        public Expando()
        {
            _items = new ItemCollection(this);
        }

        public bool Animate { get; set; }
        public bool AutoLayout { get; set; }
        public bool Collapsed { get; set; }
        public Image TitleImage { get; set; }

        public int ExpandedHeight
        {
            get { return _expandedHeight; }
            set
            {
                _expandedHeight = value;
                Height = value;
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
