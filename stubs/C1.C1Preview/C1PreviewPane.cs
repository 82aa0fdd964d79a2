// Stand-in for C1.Win.C1Preview.C1PreviewPane of the ComponentOne C1Preview WinForms library: a panel that holds
// the document it is given and its layout settings; it draws no pages.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public enum PageLayoutEnum { Default, SinglePage, TwoPages, FourPages, PageWidth, ActualSize }

    public enum ShowRulersFlags { None = 0, Horizontal = 1, Vertical = 2, Both = 3 }

    public class C1PreviewPane : Panel, ISupportInitialize
    {
        public object Document { get; set; }
        public int Cols { get; set; } = 1;
        public PageLayoutEnum PageLayout { get; set; }
        public ShowRulersFlags ShowRulers { get; set; }
        public Size PagesPadding { get; set; }
        public Size SidesPadding { get; set; }
        public float[] ZoomSteps { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
