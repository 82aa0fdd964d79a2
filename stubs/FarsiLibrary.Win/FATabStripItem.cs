// Stand-in for FarsiLibrary.Win.FATabStripItem: one tab of FATabStrip, built over the WinForms TabPage.
using System.Drawing;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public class FATabStripItem : TabPage
    {
        private Image _image;

        public FATabStripItem()
        {
        }

        public FATabStripItem(string caption, Control displayControl)
            : base(caption)
        {
            if (displayControl != null)
                Controls.Add(displayControl);
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Only stored here, while FarsiLibrary draws it on the tab.
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
    }
}
