using System;

namespace FPOffer.UserContol
{
    /// <summary>
    /// Base of the text and conditions editors (TestoIniziale, TestoFinale, TestoFinaleDoc,
    /// CondizioniGenerali): they call onChangeEvent when the user edits their content, and the
    /// hosting form listens to ContentChanged.
    /// </summary>
    public class XtraUserControlBase : DevExpress.XtraEditors.XtraUserControl
    {
        public event EventHandler ContentChanged;

        protected void onChangeEvent()
        {
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
