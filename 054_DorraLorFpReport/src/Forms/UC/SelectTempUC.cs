/*
 * Shows a C1 print document in a two-page preview pane with previous and next buttons, and passes
 * paging and the default choice to a Template built on that document. The Template is created only
 * in the Load handler, so the click handlers and SetAsDefaultTemplate need Load to have run first.
 */
using C1.Win.C1Preview;
using System;
using System.Windows.Forms;

namespace DorraLor.FpReport.Forms.UC
{
    public partial class SelectTempUC : UserControl
    {
        private Template _template;

        public SelectTempUC()
        {
            InitializeComponent();
            // Hides the preview pane's horizontal and vertical scroll bars once the designer has
            // built the controls.
            HideCtrls();
        }

         private void SelectTempUC_Load(object sender, EventArgs e)
        {
            _template = new Template(this.c1Doc);
        }
         private void HideCtrls()
         {
             foreach (Control hideCtrl in this.c1ppMain.Controls)
             {
                 if (typeof(HScrollBar) == hideCtrl.GetType() || hideCtrl.GetType() == typeof(VScrollBar))
                 {
                     hideCtrl.Hide();
                     continue;
                 }
             }
         }
        private void c1PrtDoc_PageConfigure(C1.C1Preview.C1PrintDocument sender, C1.C1Preview.PageConfigureEventArgs e)
        {
            var pageNumber = e.Page.PageNo;
        }
        private void pnlNext_Click(object sender, EventArgs e)
        {
            _template.GetNextReport();
        }

        private void pnlPrevious_Click(object sender, EventArgs e)
        {
            _template.GetPreviousReport();
        }

        public void SetAsDefaultTemplate()
        {
            _template.SetAsSedault();
        }
    }
}
