using System.Windows.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;

namespace DorraLor.FPQuality.Controls
{
    /// <summary>
    /// Base of every control that TabStrip shows in a tab: it knows the strip that hosts it and the
    /// data source it works on.
    /// </summary>
    public class TabStripControl : UserControl
    {
        private readonly TabStrip _tabStrip;
        private readonly DLKitDataSource _dataSource;

        #region Costruttori
        public TabStripControl()
        {
        }

        public TabStripControl(TabStrip container, DLKitDataSource dataSource)
        {
            _tabStrip = container;
            _dataSource = dataSource;
        }
        #endregion

        #region Proprietà
        public TabStrip TabStrip
        {
            get { return _tabStrip; }
        }

        public DLKitDataSource DataSource
        {
            get { return _dataSource; }
        }

        /// <summary>The tab that shows this control, or null while it is not in a tab.</summary>
        public TabStripItem TabStripItem
        {
            get { return _tabStrip == null ? null : _tabStrip.FindTab(this); }
        }
        #endregion
    }
}
