// Stand-in for FarsiLibrary.Win.FATabStrip: a tab strip, built over the WinForms TabControl.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public class FATabStrip : TabControl, ISupportInitialize
    {
        public FATabStrip()
        {
        }

        /// <summary>The open tabs, in tab order. A copy, so tabs may be added or removed while it is enumerated.</summary>
        public IEnumerable<FATabStripItem> Items
        {
            get
            {
                List<FATabStripItem> items = new List<FATabStripItem>();
                foreach (TabPage page in TabPages)
                {
                    FATabStripItem item = page as FATabStripItem;
                    if (item != null)
                        items.Add(item);
                }
                return items;
            }
        }

        public FATabStripItem SelectedItem
        {
            get { return SelectedTab as FATabStripItem; }
            set { SelectedTab = value; }
        }

        public void AddTab(FATabStripItem tabItem)
        {
            TabPages.Add(tabItem);
        }

        /// <summary>The tab before the removed one (or the next, for the first) becomes the selected one.</summary>
        public void RemoveTab(FATabStripItem tabItem)
        {
            int index = TabPages.IndexOf(tabItem);
            if (index < 0)
                return;
            // With no tab left, no tab stays selected.
            if (SelectedTab == tabItem)
                SelectedIndex = TabPages.Count == 1 ? -1 : index > 0 ? index - 1 : 1;
            TabPages.Remove(tabItem);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
