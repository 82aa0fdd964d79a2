using System.Drawing;
using System.Windows.Forms;

namespace FPOffer.Form
{
    /// <summary>
    /// Configuration window opened by SHOW_CONF: hosts the report types, styles, covers and pages
    /// editor (ConfStyle) for the calling program.
    /// </summary>
    public class RibbonFormConfigurator : DevExpress.XtraEditors.XtraForm
    {
        private readonly FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE _swCaller;
        private readonly ConfStyle _confStyle;

        public RibbonFormConfigurator(FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE swCaller)
        {
            _swCaller = swCaller;
            this.Text = FPOffer.Properties.Resources.NOME_APPLICAZIONE + " - " + swCaller.ToString();
            this.Size = new Size(1200, 800);
            this.StartPosition = FormStartPosition.CenterScreen;
            _confStyle = new ConfStyle();
            _confStyle.TopLevel = false;
            _confStyle.FormBorderStyle = FormBorderStyle.None;
            _confStyle.Dock = DockStyle.Fill;
            this.Controls.Add(_confStyle);
            this.Load += (s, e) => _confStyle.Show();
        }
    }
}
